// Stand-in for the store's billing: the store answers unpaid, unless a test's own call to
// AnswerPaid makes it answer paid.
using UnityEngine;

public class Purchaser
{
    static Purchaser _instance;
    bool answersPaid;

    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Purchaser();
            }
            return _instance;
        }
    }

    public void AnswerPaid(bool paid)
    {
        answersPaid = paid;
    }

    public void BuyProductID(int index)
    {
        string id = AdsManager.Instance.productIds[index].id;
        Debug.Log("Store asked for " + id);
        if (!answersPaid)
        {
            Debug.Log("Store: " + id + " not paid");
            return;
        }
        if (index == 1)
        {
            PlayerPrefs.SetInt("UnlockAll", 1);
            LevelSelection.UnlockAllLevels();
        }
    }
}
