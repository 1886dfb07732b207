/*
 * Shows a product text field and a button that starts a Facebook Canvas payment for that product,
 * with the result going to HandleResult.
 */
using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{

    internal class Pay : MenuBase
    {
        string payProduct = string.Empty;
        public Pay() : base()
        {
        }

        protected override void GetGui()
        {
            LabelAndTextField("Product: ", ref this.payProduct);
            if (Button("Call Pay")){
                CallFBPay();
            }
            GUILayout.Space(10);
        }
        
        private void CallFBPay()
        {
            // Asks for a quantity of 1 of the typed product and leaves every remaining optional
            // argument null.
            FB.Canvas.Pay(
                payProduct,
                "purchaseitem",
                1,
                null,
                null,
                null,
                null,
                null,
                this.HandleResult);
        }
    }
}
