// Stand-in for Unity IAP's Purchasing namespace, which RPlayer names; the game calls none of it.
namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
    }
}
