using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;

namespace ParkingTime.Services
{
    /// <summary>
    /// The PRO subscription, monthly or yearly, over Plugin.InAppBilling. Each call connects to
    /// the store and disconnects afterwards; any billing error counts as no valid subscription.
    /// </summary>
    public static class Subscription
    {
        const string SuscripcionAnualId = "parkingtime.pro.anual";

        /// <summary>
        /// Set by CheckSubs and RestorePurchases, and by a purchase that went through.
        /// </summary>
        public static bool IsSubValid { get; private set; }

        /// <summary>
        /// The monthly product, or null when the store gives no information.
        /// </summary>
        public static Task<InAppBillingProduct> Info() => Producto(Constants.EliminarAnunciosSuscrId);

        public static Task<InAppBillingProduct> InfoAnual() => Producto(SuscripcionAnualId);

        public static async Task CheckSubs()
        {
            var compras = await EnLaTienda(billing => billing.GetPurchasesAsync(ItemType.Subscription));
            IsSubValid = compras != null && compras.Any(c => c.State == PurchaseState.Purchased && (c.ProductId == Constants.EliminarAnunciosSuscrId || c.ProductId == SuscripcionAnualId));
        }

        /// <summary>
        /// The store keeps the purchases, so restoring is asking it again.
        /// </summary>
        public static Task RestorePurchases() => CheckSubs();

        public static Task PurchaseSubscription() => Comprar(Constants.EliminarAnunciosSuscrId);

        public static Task PurchaseSubscriptionAnual() => Comprar(SuscripcionAnualId);

        static async Task<InAppBillingProduct> Producto(string productId) =>
            (await EnLaTienda(billing => billing.GetProductInfoAsync(ItemType.Subscription, productId)))?.FirstOrDefault();

        /// <summary>
        /// Only a purchase the store reports as Purchased makes the subscription valid.
        /// </summary>
        static async Task Comprar(string productId)
        {
            var compra = await EnLaTienda(billing => billing.PurchaseAsync(productId, ItemType.Subscription));
            if (compra?.State == PurchaseState.Purchased)
                IsSubValid = true;
        }

        /// <summary>
        /// Connects to the store, asks it, and disconnects; null when it does not connect or fails.
        /// </summary>
        static async Task<T> EnLaTienda<T>(Func<IInAppBilling, Task<T>> pedir) where T : class
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                return await billing.ConnectAsync() ? await pedir(billing) : null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }
    }
}
