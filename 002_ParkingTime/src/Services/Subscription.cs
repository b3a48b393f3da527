using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling;
using ParkingTime.Models.Enums;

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
            var billing = CrossInAppBilling.Current;
            try
            {
                var compras = await billing.ConnectAsync() ? await billing.GetPurchasesAsync(ItemType.Subscription) : null;
                IsSubValid = compras != null && compras.Any(c => c.State == PurchaseState.Purchased && (c.ProductId == Constants.EliminarAnunciosSuscrId || c.ProductId == SuscripcionAnualId));
            }
            catch (Exception)
            {
                IsSubValid = false;
            }
            finally
            {
                await billing.DisconnectAsync();
            }
        }

        /// <summary>
        /// The store keeps the purchases, so restoring is asking it again.
        /// </summary>
        public static Task RestorePurchases() => CheckSubs();

        public static Task PurchaseSubscription() => Comprar(Constants.EliminarAnunciosSuscrId);

        public static Task PurchaseSubscriptionAnual() => Comprar(SuscripcionAnualId);

        static async Task<InAppBillingProduct> Producto(string productId)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                return await billing.ConnectAsync() ? (await billing.GetProductInfoAsync(ItemType.Subscription, productId))?.FirstOrDefault() : null;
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

        /// <summary>
        /// Only a purchase the store reports as Purchased makes the subscription valid.
        /// </summary>
        static async Task<FacturacionRespuesta> Comprar(string productId)
        {
            var billing = CrossInAppBilling.Current;
            FacturacionRespuesta respuesta;
            try
            {
                var compra = await billing.ConnectAsync() ? await billing.PurchaseAsync(productId, ItemType.Subscription) : null;
                respuesta = compra?.State == PurchaseState.Purchased ? FacturacionRespuesta.Comprado : FacturacionRespuesta.NoComprado;
            }
            catch (Exception)
            {
                respuesta = FacturacionRespuesta.Error;
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            if (respuesta == FacturacionRespuesta.Comprado)
                IsSubValid = true;
            return respuesta;
        }
    }
}
