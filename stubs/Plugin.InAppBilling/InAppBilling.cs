// Stand-in for the Plugin.InAppBilling package: a store that sells nothing; only a test may make a subscription active.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType { InAppPurchase, Subscription }
    public enum PurchaseState { Purchased, Canceled, Pending, Unknown }
    public enum PurchaseError { BillingUnavailable, UserCancelled, ItemUnavailable, GeneralError, AlreadyOwned }

    public class InAppBillingProduct
    {
        public string LocalizedPrice { get; set; }
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public PurchaseState State { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(PurchaseError error) : base("Purchase failed: " + error) => PurchaseError = error;
        public PurchaseError PurchaseError { get; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync();
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds);
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType);
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        static readonly HashSet<string> subscriptions = new HashSet<string>();

        /// <summary>For tests only: makes a subscription active (or not) for GetPurchasesAsync.</summary>
        public static void SetSubscriptionActive(string productId, bool active)
        {
            lock (subscriptions)
            {
                if (active) subscriptions.Add(productId);
                else subscriptions.Remove(productId);
            }
        }

        /// <summary>
        /// Always true in this stub, with no store to reach; the real plug-in reports whether the
        /// billing service connected.
        /// </summary>
        public Task<bool> ConnectAsync() => Task.FromResult(true);
        public Task DisconnectAsync() => Task.CompletedTask;

        /// <summary>
        /// Always empty in this stub, whatever the ids; the plug-in returns the store's details for
        /// each product.
        /// </summary>
        public Task<IEnumerable<InAppBillingProduct>> GetProductInfoAsync(ItemType itemType, params string[] productIds) =>
            Task.FromResult(Enumerable.Empty<InAppBillingProduct>());

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType)
        {
            lock (subscriptions)
            {
                var list = itemType != ItemType.Subscription ? new List<InAppBillingPurchase>() : subscriptions.Select(id => new InAppBillingPurchase
                    { ProductId = id, State = PurchaseState.Purchased }).ToList();
                return Task.FromResult<IEnumerable<InAppBillingPurchase>>(list);
            }
        }

        /// <summary>
        /// Always fails with ItemUnavailable in this stub; the plug-in starts the store's purchase
        /// flow.
        /// </summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType) =>
            Task.FromException<InAppBillingPurchase>(new InAppBillingPurchaseException(PurchaseError.ItemUnavailable));
    }
}
