// Stand-in for Unity Purchasing (UnityEngine.Purchasing): a billing stand-in. Initialize hands the
// listener a controller over the builder's products; every purchase answers unpaid
// (OnPurchaseFailed). Only a test's own call to UnityPurchasing.CompletePurchase makes one pay.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString = "";
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        public Product[] all;
        public Product WithID(string id) => Array.Find(all, p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static Store store;
        /// <summary>The store's price of each product, as the host sets it; no price is known here otherwise.</summary>
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            store = new Store { listener = listener, products = new ProductCollection { all = builder.ids.ConvertAll(id => new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, metadata = new ProductMetadata { localizedPriceString = prices.TryGetValue(id, out var price) ? price : "" } }).ToArray() } };
            // OnInitialized is called at once, inside Initialize; Unity IAP first reaches the
            // store and answers later, with OnInitialized or OnInitializeFailed.
            listener.OnInitialized(store, store);
        }

        /// <summary>For a test's own call only: the store takes the payment for that product.</summary>
        public static PurchaseProcessingResult CompletePurchase(string productId) =>
            store.listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = store.products.WithID(productId) });

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            public ProductCollection products { get; set; }
            /// <summary>
            /// Every purchase fails here as declined; Unity IAP opens the store's payment flow and
            /// calls ProcessPurchase once the product is paid for.
            /// </summary>
            public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
            /// <summary>
            /// Restoring answers false and restores nothing here, while the App Store restores the
            /// player's earlier purchases.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback(false);
        }
    }
}
