// Resource ids that aapt generates for Resources/ (only the ones the code uses).
namespace ParkingTime.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int tab_icon_layout = 0x7f0b0000;
            public const int toolbar = 0x7f0b0001;
        }
    }
}
