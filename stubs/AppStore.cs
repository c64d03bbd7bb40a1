// Stand-in for the phone's app-store billing service: there is no store here, so every payment is
// answered unpaid and no prices are held, unless a test's own call sets answer or prices.
using System;
using System.Collections.Generic;

public enum PayAnswer
{
    Paid,
    Unpaid,
    Cancelled
}

public static class AppStore
{
    public static PayAnswer answer = PayAnswer.Unpaid;
    public static Dictionary<string, string> prices = new Dictionary<string, string>();

    public static void Pay(string paycode, Action<PayAnswer> onAnswer)
    {
        onAnswer(answer);
    }

    /// <summary>Answers with the price of each asked paycode that the store holds.</summary>
    public static void QueryPrices(IEnumerable<string> paycodes, Action<Dictionary<string, string>> onAnswer)
    {
        Dictionary<string, string> found = new Dictionary<string, string>();
        foreach (string paycode in paycodes)
            if (prices.ContainsKey(paycode))
                found[paycode] = prices[paycode];
        onAnswer(found);
    }
}
