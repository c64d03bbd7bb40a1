using System;

/// <summary>
/// 一个内购商品：商店的付费码和购买后得到的金币
/// </summary>
public class IABProduct
{
    public ProductName name;
    public string IABPaycode;
    public int jewelNum;

    public IABProduct(ProductName name, string IABPaycode, int jewelNum)
    {
        this.name = name;
        this.IABPaycode = IABPaycode;
        this.jewelNum = jewelNum;
    }

    /// <summary>
    /// Marks the payment pending and asks the app store to charge the paycode. Paid calls
    /// onSuccess, which finishes the payment; any other answer ends it here.
    /// </summary>
    public void Pay(Action<ProductName> onSuccess, Action<ProductName> onFail, Action<ProductName> onCancel)
    {
        GlobalVariable.isPaymentComplete = false;
        AppStore.Pay(IABPaycode, delegate (PayAnswer answer)
        {
            if (answer == PayAnswer.Paid)
            {
                onSuccess(name);
                return;
            }
            GlobalVariable.isPaymentComplete = true;
            Action<ProductName> callback = answer == PayAnswer.Cancelled ? onCancel : onFail;
            if (callback != null)
            {
                callback(name);
            }
        });
    }
}
