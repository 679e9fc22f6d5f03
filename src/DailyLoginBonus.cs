/*
 * Shows a 14-day login calendar and picks the day being claimed. Init stores the streak in x,
 * looks up each day's four objects by numbered name and enables Update. CheckLogin then stamps
 * tomorrow's date into dateTemporary and requests an opening. OpenDailyQuest performs that opening
 * on the next frame by greying every earlier day and animating the current day's question mark.
 * ButtonClaimDailyLogin reads x and dateTemporary when the reward is claimed.
 */
using UnityEngine;

public class DailyLoginBonus : MonoBehaviour {

	public GameObject[] number;
	public Sprite[] numberOff;
	public Sprite[] numberOn;
	public SpriteRenderer[] srNumber;

	public GameObject[] textDay;
	public Sprite[] textDayOff;
	public Sprite[] textDayOn;
	public SpriteRenderer[] srTextDay;

	public GameObject[] coin;
	public Sprite coinOff;
	public SpriteRenderer[] srCoin;

	public GameObject[] qustionMark;
	public Sprite questionMarkFull;
	public SpriteRenderer[] srQuestionMark;

	public int i;
	public int x;

	public bool refresh;
	public string dateTemporary, dateTemporary2;

	private ButtonClaimDailyLogin BCDL;
	public bool boolOpenDailyQuest,boolCheckLogin;

	bool inited = false;

    /// <summary>
    /// The public arrays must already hold at least 14 slots, since Init fills indices 0 to 13.
    /// Each numbered object, such as Coin1 to Coin14, must exist and be active for GameObject.Find
    /// to return it.
    /// </summary>
    public void Init(string dateLog, int countStreak = 0)
	{
		x = countStreak;
		dateTemporary = dateLog;

		BCDL = GameObject.Find ("ButtonClaim").GetComponent<ButtonClaimDailyLogin>();

		boolCheckLogin = true;

		for (i=0;i<14;i++)
		{
			qustionMark[i] = GameObject.Find("QustionMark"+(i+1) );
			coin[i] = GameObject.Find("Coin"+(i+1));				
			number[i] = GameObject.Find ("score"+(i+1));
			textDay[i] = GameObject.Find ("Text_Day"+(i+1));

			srNumber[i] = number[i].GetComponent<SpriteRenderer>();
			srTextDay[i] = textDay[i].GetComponent<SpriteRenderer>();
			srCoin[i] = coin[i].GetComponent<SpriteRenderer>();
			srQuestionMark[i] = qustionMark[i].GetComponent<SpriteRenderer>();
		}

		inited = true;
    }
	
	// Update is called once per frame
	void Update ()
	{
		// CheckLogin runs last, so the opening it requests is carried out by OpenDailyQuest on the
		// following frame, and the date given to Init is overwritten with tomorrow's date first.
		if (inited) {
			OpenDailyQuest ();
			RefreshDaily ();
			CheckLogin ();
		}
	}

	public void OpenDailyQuest()
	{
		if (boolOpenDailyQuest)
		{
			// A streak above 13 starts a new cycle: x of 14 becomes 0, nothing is greyed, day 1
			// animates and x ends at 1.
			if (x>13)
			{
				x=0;
			}

			EnableHistory ();
			qustionMark[x].GetComponent<Animator> ().enabled = true;
			x++;
			boolOpenDailyQuest = false;
		}
	}

	public void CheckLogin()
	{
		if (boolCheckLogin)
		{
			boolOpenDailyQuest = true;
			dateTemporary = System.DateTime.Now.AddDays(1).ToString("dd/MM/yyyy");
			boolCheckLogin = false;
		}
	}

	void EnableHistory()
	{
		for (int h = 0; h < x;h++ )
		{
			coin[h].GetComponent<Animator>().enabled = false; 
			srCoin[h].sprite = coinOff;
			qustionMark[h].GetComponent<SpriteRenderer>().enabled = false;
			srTextDay[h].sprite = textDayOff[h];

			// The number sprite tiers are day 1, day 2, days 3 to 13 and day 14. These are the
			// same groups as the claim rewards of 2, 3, 5 and 30 coins.
			if (h==0)
			{
				srNumber[h].sprite = numberOff[0];			
			}
			
			else if (h==1)
			{
				srNumber[h].sprite = numberOff[1];			
			}
			
			else if (h<13)
			{
				srNumber[h].sprite = numberOff[2];			
			}

			else 
			{
				srNumber[h].sprite = numberOff[3];			
			}
		}
	}

	public void RefreshDaily()
	{
		if (refresh)
		{
			RefreshDailyLogin();
			BCDL.claimDaily = 0;
			refresh = false;
			boolOpenDailyQuest = true;
		}
	}
	
	/// <summary>
	/// Resets all 14 days to their unclaimed look and sets x to 0. RefreshDaily then requests an
	/// opening, so day 1 is revealed on the next frame.
	/// </summary>
	void RefreshDailyLogin()
	{
		for (i=0;i<14;i++)
		{
			qustionMark[i].GetComponent<Animator>().enabled = false; 
			srQuestionMark[i].sprite = questionMarkFull;
			srQuestionMark[i].enabled = true;
			coin[i].GetComponent<Animator>().enabled = true; 
			srTextDay[i].sprite = textDayOn[i];
			x = 0;

			switch (i)
			{
			case 0:
			{
				srNumber[i].sprite = numberOn[0];			
				break;
			}
				
			case 1:
			{
				srNumber[i].sprite = numberOn[1];			
				break;		
			}
				
			case 2:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}
				
			case 3:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}
				
			case 4:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}	
				
			case 5:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 6:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 7:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}	

			case 8:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 9:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 10:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 11:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 12:
			{
				srNumber[i].sprite = numberOn[2];			
				break;		
			}

			case 13:
			{
				srNumber[i].sprite = numberOn[3];			
				break;		
			}

			default:
				break;
			}
		}
	}
}
