/*
 * Pays a once-a-day coin bonus that grows with a streak of consecutive days, keeping all its state
 * in PlayerPrefs keys so it survives restarts. On Start, GiveDailyBonus compares today's UTC date
 * with a stored anchor day and the last counted day, advances or resets CurrentDayCount, pays the
 * count times 100 coins up to 700, and shows either the bonus page or the menu. The claim button
 * calls DailyFunction, which marks today's slot; 1.8 s later ClaimBtnAction returns to the menu
 * and writes the same day keys again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class DailyBonusScript : MonoBehaviour
{
     /// <summary>
     /// Shown with MenuObj hidden while a bonus is paid, and swapped back when nothing is due or
     /// after the claim.
     /// </summary>
     public GameObject DailyBonusObj;
     public GameObject MenuObj;
    public int differentDate;
    /// <summary>
    /// Set in Start to the stored Previousvalue plus one, after today's day has been counted.
    /// </summary>
    public int HowManyDays;
    public Text DayilyBonusText;
	/// <summary>
	/// Read once when the component is created, from UtcNow, so months and days follow the UTC
	/// calendar and a scene left open past UTC midnight keeps the earlier date.
	/// </summary>
	private System.DateTime currentdate = System.DateTime.UtcNow;
    public GameObject TodayClaimBtn;
    public GameObject RightMarkObj;
    void Awake()
    {
    }

    // Use this for initialization
    void Start ()
    {
       GiveDailyBonus();
        // Read after GiveDailyBonus, which stores Previousvalue once a day's coins are given.
        HowManyDays=PlayerPrefs.GetInt("Previousvalue")+1;
    }

    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Works in three steps: adjust ValueToAdd for a month change, turn today's day of month into
    /// DifferentDate, the day index since the anchor, then compare it with Previousvalue to decide
    /// whether to pay and at which streak day.
    /// </summary>
    void GiveDailyBonus()
    {
      int monthNumber = currentdate.Month;

            // TempForMonth stays 0 until the first payout, so until then each launch records the
            // month again and copies Previousvalue into ValueToAdd.
            if (PlayerPrefs.GetInt("TempForMonth") == 0)
            {
            Debug.Log("FirstMonth");
            PlayerPrefs.SetInt("MonthNumber", monthNumber);
            PlayerPrefs.SetInt("ValueToAdd", PlayerPrefs.GetInt("Previousvalue"));
            }
            // A lower month, such as January after December, carries the streak as a higher
            // month does.
            if (PlayerPrefs.GetInt("MonthNumber") > monthNumber)
            {
            Debug.Log("Dec Month");
            PlayerPrefs.SetInt("ValueToAdd", PlayerPrefs.GetInt("Previousvalue") + (PlayerPrefs.GetInt("TotalDays")-1));
            PlayerPrefs.SetInt("MonthNumber", monthNumber);
            }
            // Month change worked through: anchor TotalDays 10, Previousvalue 5, first launch on
            // day 1 of the next month gives ValueToAdd 5 + 9 = 14 and DifferentDate 1 + 14 - 10 =
            // 5, equal to Previousvalue, so the streak goes on. ValueToAdd keeps 14 for the rest
            // of that month.
            if (monthNumber > PlayerPrefs.GetInt("MonthNumber"))
            {
            Debug.Log("NextMonth");
            PlayerPrefs.SetInt("ValueToAdd", PlayerPrefs.GetInt("Previousvalue") + (PlayerPrefs.GetInt("TotalDays")-1));
            PlayerPrefs.SetInt("MonthNumber", monthNumber);
            }

            int dateNumber = currentdate.Day;
        Debug.Log("DayNumber" + dateNumber);

        // Before the first payout both keys are 0, so the anchor TotalDays becomes the first
        // launch's day of month; DifferentDate then comes out 0, equal to Previousvalue 0, and day
        // 1 is paid.
        if (PlayerPrefs.GetInt("DifferentDate") == 0 && PlayerPrefs.GetInt("Previousvalue")==0)
            {
            Debug.Log("aaaaaaaaaaaaaa");
            PlayerPrefs.SetInt("TotalDays", dateNumber);
            }
            // Days since the anchor, by day of month, plus ValueToAdd carried over a month change:
            // anchor 10, today 13 gives 3.
            PlayerPrefs.SetInt("DifferentDate", dateNumber + PlayerPrefs.GetInt("ValueToAdd") - PlayerPrefs.GetInt("TotalDays"));
        Debug.Log("DifferentDate" + PlayerPrefs.GetInt("DifferentDate"));

            // Once a day is counted, Previousvalue is DifferentDate + 1, so equality means the next
            // day (counted at 0, next day 1). Greater means at least one day was missed. Smaller
            // leaves CallTheDailyBonus untouched, so the page stays hidden for the rest of the day.
            if (PlayerPrefs.GetInt("DifferentDate") == PlayerPrefs.GetInt("Previousvalue"))
            {
            Debug.Log("NotSkippedDay");
            PlayerPrefs.SetInt("CallTheDailyBonus", 1);
                // CurrentDayCount starts at 0, so the first counted day is day 1.
                PlayerPrefs.SetInt("CurrentDayCount", PlayerPrefs.GetInt("CurrentDayCount") + 1);
            }
            else if (PlayerPrefs.GetInt("DifferentDate") > PlayerPrefs.GetInt("Previousvalue"))
            {
            // Skipped day example: Previousvalue 2 and today's DifferentDate 3 restart the streak
            // at day 1, paying 100.
            Debug.Log("GoBackToOneAgainSkippedDay");
            PlayerPrefs.SetInt("CurrentDayCount", 1);
                PlayerPrefs.SetInt("CallTheDailyBonus", 1);
            }

            // CallTheDailyBonus is cleared at the end of each payout, so it is 1 here only when
            // this launch set it above.
            if (PlayerPrefs.GetInt("CallTheDailyBonus") == 0)
            {
            Debug.Log("Dont Call The Bonus Page");
            DailyBonusObj.gameObject.SetActive(false);
            MenuObj.gameObject.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CallTheDailyBonus") == 1)
            {
            Debug.Log("Call The Bonus Page");
            DailyBonusObj.gameObject.SetActive(true);
            MenuObj.gameObject.SetActive(false);
            // Day n pays n times 100 coins and moves the claim button to the nth of seven slots
            // along x; from day 8 on, the pay and slot stay at day 7's 700.
            if (PlayerPrefs.GetInt("CurrentDayCount") == 1)
            {
                Debug.Log("Day1");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100);
                    DayilyBonusText.text="100";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-421, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 2)
            {
                Debug.Log("Day2");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 200);
                    DayilyBonusText.text = "200";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-285, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 3)
            {
                Debug.Log("Day3");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 300);
                    DayilyBonusText.text = "300";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-145, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 4)
            {
                Debug.Log("Day4");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 400);
                    DayilyBonusText.text = "400";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-9, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 5)
            {
                Debug.Log("Day5");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 500);
                    DayilyBonusText.text = "500";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(131, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 6)
            {
                Debug.Log("Day6");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 600);
                    DayilyBonusText.text = "600";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(277, -14.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 7)
            {
                Debug.Log("Day7");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 700);
                    DayilyBonusText.text = "700";
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(421, -14.0f, 0);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") > 7)
            {
                Debug.Log("Day>7");
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 700);
                TodayClaimBtn.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(421, -14.0f, 0);
                DayilyBonusText.text = "700";
            }
            // Flags the daily challenge as playable; this class never clears the flag.
            PlayerPrefs.SetInt("CanPlayDailyChallenge", 1);
            // The day is counted once its coins are given, as the claim counts it, so launching
            // again that day neither pays again nor moves the streak on.
            PlayerPrefs.SetInt("Previousvalue", 1 + PlayerPrefs.GetInt("DifferentDate"));
            PlayerPrefs.SetInt("TempForMonth", 1);
            // Cleared so the next launch hides the page unless its own comparison sets the flag
            // again.
            PlayerPrefs.SetInt("CallTheDailyBonus", 0);
            Debug.Log("Call The Bonus Page");
        }
           
        Debug.Log("PReviousValue"+ PlayerPrefs.GetInt("Previousvalue"));
        Debug.Log("MonthNumberPlayerPrefs" + PlayerPrefs.GetInt("MonthNumber"));
        
    }
    /// <summary>
    /// Only the argument ClaimBtn does anything: it shows RightMarkObj on the slot for
    /// CurrentDayCount, counts above 7 using the last slot, then returns to the menu after a delay.
    /// </summary>
    public void DailyFunction(string Button)
    {
        if (Button == "ClaimBtn")
        {
            Debug.Log(PlayerPrefs.GetInt("CurrentDayCount"));
            RightMarkObj.gameObject.SetActive(true);

            if (PlayerPrefs.GetInt("CurrentDayCount") == 1)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-430, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 2)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-292, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 3)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-149, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 4)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(-7, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 5)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(129, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 6)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(272, 99.0f, 0);
            }

            if (PlayerPrefs.GetInt("CurrentDayCount") == 7)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(421, 99.0f, 0);
            }
            if (PlayerPrefs.GetInt("CurrentDayCount") > 7)
            {
                RightMarkObj.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(421, 99.0f, 0);
            }

            // Invoke calls ClaimBtnAction by name after 1.8 seconds, leaving the check mark
            // visible meanwhile; each press in that time queues another call.
            Invoke("ClaimBtnAction", 1.8f);
        }

    }
    /// <summary>
    /// Writes the same Previousvalue, TempForMonth and CallTheDailyBonus values GiveDailyBonus
    /// stored at payout, since DifferentDate has not changed, so running it again leaves the streak
    /// as it was.
    /// </summary>
    void ClaimBtnAction()
    {
        DailyBonusObj.gameObject.SetActive(false);
        MenuObj.gameObject.SetActive(true);
        PlayerPrefs.SetInt("Previousvalue", 1 + PlayerPrefs.GetInt("DifferentDate"));
        PlayerPrefs.SetInt("TempForMonth", 1);
        PlayerPrefs.SetInt("CallTheDailyBonus", 0);
    }
}
