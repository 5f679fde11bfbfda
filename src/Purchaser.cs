/*
 * Sets up in-app purchasing and credits bought cash. Start registers the product ids and starts
 * store initialization, and OnInitialized stores the controller that buyProduct needs. BuyProduct
 * is the public entry point; the store then calls ProcessPurchase, which adds a fixed cash amount
 * to the profile for each of the three cash products. Initialization and purchase failures are
 * only logged.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using Assets.Source.DataControl.Profile;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Null until OnInitialized runs; while it is null, buyProduct logs and returns.
    /// </summary>
    private IStoreController controller;
    /// <summary>
    /// Holds the amount most recently credited in ProcessPurchase.
    /// </summary>
    int amountToAdd = 0;
    /// <summary>
    /// Indexes 0 to 2 are the cash products that ProcessPurchase matches.
    /// </summary>
    private string[] Products = { "requestsmallcash", "requestmediumcash", "requestbigcash", "errorEditor" };

    void Start()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        foreach (var product in Products)
        {
            // Only the id containing "errorEditor" is registered as NonConsumable; the rest are
            // consumable and can be bought repeatedly.
            if (product.Contains("errorEditor"))
            {
                builder.AddProduct(product, ProductType.NonConsumable);
            }
            else
            {
                builder.AddProduct(product, ProductType.Consumable);
            }
        }

        // Initialization is asynchronous, and its result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProduct(string productId)
    {
        if (productId.Contains("errorEditor"))
        {
            var product = controller.products.WithID(productId);
            // A non-consumable that already has a receipt is not bought again.
            if (!product.hasReceipt)
            {
                buyProduct(productId);
            }
        }
        else
        {
            buyProduct(productId);
        }
    }

    private void buyProduct(string productId)
    {
        if (controller == null)
        {
            Debug.Log("Bu ürün satın alınamadı:" + productId);
            return;
        }

        Product product = controller.products.WithID(productId);
        // This also blocks products that the store reports as unavailable.
        if (product != null && product.availableToPurchase)
        {
            controller.InitiatePurchase(product);
        }
        else
        {
            Debug.Log("Bu ürün satın alınamadı:" + productId);
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider provider)
    {
        this.controller = controller;
        Debug.Log("Sistem hazır");
    }

    public void OnInitializeFailed(InitializationFailureReason reason)
    {
        Debug.Log("Yükleme Hatası:" + reason.ToString());
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The comparison is ordinal, so ids must match exactly, including case; for example,
        // "requestmediumcash" credits 17000.
        if (String.Equals(args.purchasedProduct.definition.id, Products[0], StringComparison.Ordinal))
        {
            amountToAdd = 3000;
            ProfileDataContainer.instance.addUserCash(amountToAdd);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Products[1], StringComparison.Ordinal))
        {
            amountToAdd = 17000;
            ProfileDataContainer.instance.addUserCash(amountToAdd);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Products[2], StringComparison.Ordinal))
        {
            amountToAdd = 35000;
            ProfileDataContainer.instance.addUserCash(amountToAdd);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Products[3], StringComparison.Ordinal))
        {
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Products[4], StringComparison.Ordinal))
        {
            Debug.Log("Reklamlar kaldırıldı");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, Products[5], StringComparison.Ordinal))
        {
            Debug.Log("Reklamlar kaldırıldı");
        }
        // Complete tells the store the purchase is handled, so it is not delivered to
        // ProcessPurchase again.
        return PurchaseProcessingResult.Complete;

    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Bu ürün satın alınamadı:" + product);
    }
}
