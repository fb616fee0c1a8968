// Stand-in for store billing (UnityEngine.Purchasing): initialization offers the products the game registered,
// every purchase is answered unpaid; only a test's own call to UnityPurchasing.Pay reports one as paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum PurchaseProcessingResult { Complete }

    public interface IPurchasingModule
    {
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is ignored, and every product is offered with availableToPurchase
            // true.
            products.Add(new Product(id));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    /// <summary>The stand-in store knows no prices: the price string is empty.</summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        internal Product(string id)
        {
            definition = new ProductDefinition { id = id, storeSpecificId = id };
            metadata = new ProductMetadata { localizedPriceString = string.Empty };
            availableToPurchase = true;
        }

        public ProductDefinition definition { get; private set; }
        public ProductMetadata metadata { get; private set; }
        public bool availableToPurchase { get; private set; }
    }

    public class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            return all.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; private set; }
    }

    public static class UnityPurchasing
    {
        static IStoreListener listener;
        static StoreController controller;

        public static void Initialize(IStoreListener storeListener, ConfigurationBuilder builder)
        {
            listener = storeListener;
            controller = new StoreController(new ProductCollection(builder.products));
            // Unity IAP reports initialization later, after the store answers. Here OnInitialized
            // runs inside Initialize, before it returns, and OnInitializeFailed is never called.
            listener.OnInitialized(controller, controller);
        }

        /// <summary>
        /// For tests only: the store reports the registered product as paid, as it does for a
        /// purchase completed outside the game, and returns the game's answer.
        /// </summary>
        public static PurchaseProcessingResult Pay(string productId)
        {
            return listener.ProcessPurchase(new PurchaseEventArgs(controller.products.WithID(productId)));
        }

        class StoreController : IStoreController, IExtensionProvider
        {
            public StoreController(ProductCollection products)
            {
                this.products = products;
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(Product product)
            {
                // The failure is reported synchronously, inside InitiatePurchase, where the real
                // store answers later.
                Debug.Log("Store: purchase of " + product.definition.id + " not paid");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
