/*
 * Three result values, Comprado, NoComprado and Error, returned as a single outcome.
 */
namespace ParkingTime.Models.Enums
{
    public enum FacturacionRespuesta
    {
        Comprado,
        NoComprado,
        Error
    }
}
