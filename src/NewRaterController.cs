using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using MIVEFEN.Rater.Controller;
using DG.Tweening;
using TMPro;

/// <summary>
/// Rating prompt with three panels: main, feedback mail and claim. Both reward paths pay the same
/// soft and hard amounts, then switch to the claim panel.
/// </summary>
public class NewRaterController : Window, IEscapeBackable {

	// Panels
	public GameObject MainWindow;
	public GameObject FeedWindow;
	public GameObject ClaimWindow;

	// Prices
	public TextMeshPro giftSoftTextMain;
	public TextMeshPro giftSoftTextClaim;
	public TextMeshPro giftHardTextMain;
	public TextMeshPro giftHardTextClaim;

	// Feedback message
	public TextMeshProUGUI feedbackText;

	// Gift amounts
	private int hardAmount = 100;
	private int softAmount = 100;

	// Claimed togle
	private bool claimed;

	// Feedback mail
	private string mailAddress;
	private string mailMessage;
	private string mailSubject = "Xtreme_racing2_feedback";


	// Set dependency to manager
	private void OnEnable () {
		// Registering on every enable pairs with the deregister in Hide, so the escape key closes
		// this window only while it is shown.
		EscapeButtonHandler.Register (this);
		EscapeButtonHandler.DebugPrint ();
		MainWindow.SetActive (true);
	}

	// Set gift value and gift text
	void Start() {
		// Amounts come from the rater controller, so the field defaults of 100 only show if this
		// lookup is skipped.
		hardAmount = AppRaterController.RateRewardHard;
		softAmount = AppRaterController.RateRewardSoft;
		SetGiftText ();
	}

	// Actions for main panel buttons
	//-----------------------------------------------
	public void MainSend() {
		MainWindow.SetActive (false);
		FeedWindow.SetActive (true);
	}
	public void MainStars() {
		FirebaseAnalytics.LogEvent ("rater_5star");
		MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.HighAction();
		GiveGifts ();
		MainWindow.SetActive (false);
		ClaimWindow.SetActive (true);
		// Set after paying so Hide does not log the skip event for a player who was rewarded.
		claimed = true;
	}

	// Actions for feedback panel buttons
	//-----------------------------------------------
	public void FeedSend() {
		FirebaseAnalytics.LogEvent ("rater_feedback");
		mailAddress = AppRaterController.RaterFeedbackMail;
		mailMessage = feedbackText.text;
		// The mail body is whatever the player typed. An empty field still sends and still pays
		// the gifts.
		SharePlugin.Share(mailAddress, mailSubject, mailMessage, null, true);
		MIVEFEN.Rater.Standard.StandardRaterBase<StandartAppRaterNew>.Instance.LowAction();
		GiveGifts ();
		FeedWindow.SetActive (false);
		ClaimWindow.SetActive (true);
		claimed = true;
	}

	// Actions for claim panel buttons
	//-----------------------------------------------
	public void Claim() {
		Hide ();
	}
		
	// Gift amounts set
	//-----------------------------------------------
	private void SetGiftText () {
			
		string giftSoft = softAmount.ToString ();
		string giftHard = hardAmount.ToString ();

		giftHardTextMain.text = giftHard;
		giftHardTextClaim.text = giftHard;

		giftSoftTextMain.text = giftSoft;
		giftSoftTextClaim.text = giftSoft;
	}

	// Gift add to balance
	//-----------------------------------------------
	private void GiveGifts () {
		// Soft amount goes to Cash and hard amount to Premium. Swapping them would pay the wrong
		// currency.
		PlayerData.AddCurrency(CurrencyType.Cash, softAmount);
		PlayerData.AddCurrency(CurrencyType.Premium, hardAmount);
	}

	// Trim controller for from editor invocation
	//-----------------------------------------------
	public void SetRater() {
		MainWindow.SetActive (true);
	}

	// Override for analytics and enabling escape button
	//-----------------------------------------------
	public override void Hide () {
		// Closes every panel so the next OnEnable starts from the main panel alone.
		base.Hide ();
		MainWindow.SetActive (false);
		FeedWindow.SetActive (false);
		ClaimWindow.SetActive (false);
		if (!claimed) { FirebaseAnalytics.LogEvent ("rater_skip"); }
		EscapeButtonHandler.Deregister (this);
		EscapeButtonHandler.DebugPrint ();
	}


	//Ui action - If escape button pressed - hide
	public void EscapeButtonAction () {
		Hide ();
	}

}
