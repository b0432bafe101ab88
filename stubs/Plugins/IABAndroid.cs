// Stand-in for the in-app billing Android plug-in: billing is supported, but no purchase can be paid here,
// so every purchase fails and a restore finds nothing.
using System;
using UnityEngine;

public static class IABAndroid
{
    public static void init(string publicKey) => PluginMessage.Send("IABAndroidManager", "billingSupported", "true");

    public static void purchaseProduct(string productId)
    {
        Console.WriteLine($"[store] purchase {productId}: unpaid");
        PluginMessage.Send("IABAndroidManager", "purchaseFailed", productId);
    }

    public static void restoreTransactions()
    {
        Console.WriteLine("[store] restore: nothing to restore");
        PluginMessage.Send("IABAndroidManager", "transactionsRestored", "");
    }
}

public class IABAndroidManager : MonoBehaviour
{
    public static event Action<bool> billingSupportedEvent;
    public static event Action<string> purchaseSucceededEvent, purchaseFailedEvent;
#pragma warning disable CS0067 // no purchase can be made here, so none is cancelled or refunded
    public static event Action<string> purchaseCancelledEvent, purchaseRefundedEvent;
#pragma warning restore CS0067
    public static event Action transactionsRestoredEvent;
    public void billingSupported(string supported) => billingSupportedEvent?.Invoke(supported == "true");
    public void purchaseFailed(string productId) => purchaseFailedEvent?.Invoke(productId);
    public void transactionsRestored(string empty) => transactionsRestoredEvent?.Invoke();

    // Nothing here calls this: only a test's own call does.
    public void purchaseSucceeded(string productId) => purchaseSucceededEvent?.Invoke(productId);
}
