// Plain stand-in for Unibill's Unibiller, which cannot be had here: virtual currency balances only,
// kept in PlayerPrefs. The game buys nothing with money, so there is no purchase API.
using UnityEngine;

public static class Unibiller
{
    private static string Key(string id)
    {
        return "Unibill.currency." + id;
    }

    public static void Initialise() { }

    public static decimal GetCurrencyBalance(string id)
    {
        return (decimal)PlayerPrefs.GetFloat(Key(id));
    }

    public static void CreditBalance(string id, decimal amount)
    {
        PlayerPrefs.SetFloat(Key(id), (float)(GetCurrencyBalance(id) + amount));
        PlayerPrefs.Save();
    }

    /// <summary>False, and no change, when the balance is short.</summary>
    public static bool DebitBalance(string id, decimal amount)
    {
        decimal balance = GetCurrencyBalance(id);
        if (balance < amount) return false;
        PlayerPrefs.SetFloat(Key(id), (float)(balance - amount));
        PlayerPrefs.Save();
        return true;
    }
}
