/*
 * Wraps an Android Java purchase object, forwarding the product id query and resolution recording
 * to its Java methods through JNI calls.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    internal class CustomInAppPurchase : ICustomInAppPurchase
    {
        AndroidJavaObject purchase;

        public CustomInAppPurchase(AndroidJavaObject purchase)
        {
            this.purchase = purchase;
        }

        public string ProductId
        {
            get
            {
                return purchase.Call<string>("getProductId");
            }
        }

        public void RecordResolution(PurchaseResolutionType resolution)
        {
            // The Java method receives the enum's integer value, not its name.
            purchase.Call("recordResolution", (int)resolution);
        }
    }
}
