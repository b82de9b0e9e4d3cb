/*
 * Logs the device into a PlayFab backend half a second after the component starts, then reads
 * title data into static settings used elsewhere. Control runs Start, then callPlayFab, then
 * OnLoginSuccess and ClientGetTitleData, with results arriving in PlayFab callbacks. A failed
 * login instead clears IsNet, hides the promotion object and loads scene index 1. Parsed values
 * land in static fields of BmData, AppChecker and LoadImageData, so other code reads them only
 * after the title-data callback has run.
 */
using UnityEngine;
using PlayFab.ClientModels;
using PlayFab;

public class PlayFabManager : MonoBehaviour
{
    /// <summary>
    /// Written into PlayFabSettings.TitleId before login, so it must be set before callPlayFab
    /// runs.
    /// </summary>
    public string mPlayFabId = "YOUR_TITLE_ID";
    /// <summary>
    /// Static and starting true, this is set to false only by OnLoginFailure; other code can read
    /// it to tell whether login succeeded.
    /// </summary>
    public static bool IsNet = true;
    /// <summary>
    /// Shared scratch array, overwritten by each split value in ClientGetTitleData.
    /// </summary>
    string[] valueParts;
    //UNITY FUNCTION:
    public void Start()
    {
        // Invoke finds the method by its name string, so renaming callPlayFab without updating
        // this text stops the login.
        Invoke("callPlayFab", 0.5f);
    }

    void callPlayFab()
    {
        PlayFabSettings.TitleId = mPlayFabId;
        // The "a" prefix plus the device identifier gives a stable custom ID per device, and
        // CreateAccount makes the first login on a device create the account.
        var request = new LoginWithCustomIDRequest { CustomId = "a" + SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
        PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnLoginFailure);
    }
    void GetingPlayFabIdForUser()
    {
        var request = new GetAccountInfoRequest();
        request.Username = "sampleuser";
        PlayFabClientAPI.GetAccountInfo(request, result =>
        {
            Debug.Log("id " + result.AccountInfo.PlayFabId); 
        },
        error =>
        {
            Debug.Log("id A");
        });
    }

    /// <summary>
    /// Title data is requested only after a successful login.
    /// </summary>
    void OnLoginSuccess(LoginResult result)
    {
        Debug.Log("Congratulations, you made your first successful API call! " + result.PlayFabId);
        ClientGetTitleData();
    }

    void OnLoginFailure(PlayFabError error)
	{
		Debug.LogWarning("Something went wrong with your first API call.  :(");
		Debug.LogError("Here's some debug information:");
		Debug.LogError(error.GenerateErrorReport());
		MyToast.mee.MyShowToastMethod("error " + error.GenerateErrorReport());
		// Clearing IsNet lets other code know the backend could not be reached before scene 1
		// loads.
		IsNet = false;
		GamePromotion.mee.GamePromotion_obj.SetActive(false);
		Application.LoadLevel(1);
	}

    public void ClientGetTitleData()
    {
        PlayFabClientAPI.GetTitleData(new GetTitleDataRequest(), result =>
         {
             if (result.Data != null)
             {
                 if (result.Data.ContainsKey("needMenuAd"))
                 {
                     BmData.NeedMenuAd = result.Data["needMenuAd"];
                 }
                 if (result.Data.ContainsKey("showexternalad"))
                 {
                     // The value must contain an underscore, or reading valueParts[1] throws; for
                     // example "yes_X" sets needExternalAd to "yes" and MenuAdUrl to "X".
                     valueParts = result.Data["showexternalad"].Split('_');
                     BmData.needExternalAd = valueParts[0];
                     BmData.MenuAdUrl = valueParts[1];
                     // The ad image is fetched only when the first part is exactly "yes".
                     if (BmData.needExternalAd == "yes")
                     {
                         BmData.MenuAdImage = result.Data["externalimage"];
                         LoadImageData.mee.LoadImageNow(BmData.MenuAdImage, BmData.MenuAd_Image);
                     }

                 }
                 if (result.Data.ContainsKey("downloadgame")) { BmData.GameToDownload = result.Data["downloadgame"]; }
                 if (result.Data.ContainsKey("morgamesIcons"))
                 {
                     // Split on '#' into two icon entries, passed to CmyImage as slots 0 and 1.
                     valueParts = result.Data["morgamesIcons"].Split('#');
                     LoadImageData.mee.CmyImage(valueParts[0], 0);
                     LoadImageData.mee.CmyImage(valueParts[1], 1);
                 }
                 if (result.Data.ContainsKey("morgamesPackages"))
                 {
                     // Needs an underscore, as with showexternalad: the first part goes to mg1url
                     // and the second to mg2url.
                     valueParts = result.Data["morgamesPackages"].Split('_');
                     BmData.mg1url = valueParts[0];
                     BmData.mg2url = valueParts[1];
                 }
                 // float.Parse uses the invariant culture, so "1.5" reads the same on every device;
                 // it still throws on bad text.
                 if (result.Data.ContainsKey("adddelay")) { BmData.AddDelay = float.Parse(result.Data["adddelay"], System.Globalization.CultureInfo.InvariantCulture); }
                 if (result.Data.ContainsKey("adddbelay")) { BmData.AddBDelay = float.Parse(result.Data["adddbelay"], System.Globalization.CultureInfo.InvariantCulture); }
                 if (result.Data.ContainsKey("NeedWelcomeOffer")) { BmData.NeedWelcomeOffer = result.Data["NeedWelcomeOffer"]; }
                 if (result.Data.ContainsKey("needrate")) { BmData.needrate = result.Data["needrate"]; }
                 if (result.Data.ContainsKey("infomsg")) { BmData.infomsg = result.Data["infomsg"]; }
                 if (result.Data.ContainsKey("showads")) { BmData.showads = result.Data["showads"]; }
                 if (result.Data.ContainsKey("insale")) { BmData.insale = result.Data["insale"]; }
                 if (result.Data.ContainsKey("GiftGamePackage")) { AppChecker.GiftGamePackage = result.Data["GiftGamePackage"]; }
                 // Keys missing from title data leave their targets unchanged.
                 if (result.Data.ContainsKey("GiftGameName")) { AppChecker.GiftGameName = result.Data["GiftGameName"]; }	



             }

            Debug.Log(BmData.MenuAdUrl + " got data: " + BmData.needExternalAd + " :: " + BmData.MenuAdUrl);
         }, error =>
         {
             // A title-data failure only logs and shows a toast; the values keep their prior
             // contents and IsNet stays true.
             Debug.Log("Got error getting titleData:");
             MyToast.mee.MyShowToastMethod("Error came ");
             Debug.Log(error.GenerateErrorReport());
         });
    }
    #region Helper Functions
    /// <summary>
    /// Writes two fixed key pairs to the logged-in player's data with public permission.
    /// </summary>
    void SetUserData()
    {
        PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest
        {
            Data = new System.Collections.Generic.Dictionary<string, string>(){
                {"Ancestor", "Arthur"},
                {"Successor", "Fred"}
            },
            Permission = UserDataPermission.Public
        },
        result => { Debug.Log("Successfully updated user data "); },
        error =>
        {
            Debug.Log("Got error setting user data Ancestor to Arthur");
            Debug.Log(error.GenerateErrorReport());
        });
    }
    /// <summary>
    /// Logs the Ancestor value if the returned data has that key, or "No Ancestor" when the data is
    /// null or lacks it.
    /// </summary>
    void GetUserData()
    {
        PlayFabClientAPI.GetUserData(new GetUserDataRequest()
        {
            PlayFabId = mPlayFabId,
            Keys = null

        }, result =>
        {
            Debug.Log("Got user data:");
            if (result.Data == null || !result.Data.ContainsKey("Ancestor")) Debug.Log("No Ancestor");
            else Debug.Log("Ancestor: " + result.Data["Ancestor"].Value);
        }, error =>
        {
            Debug.Log("Got error retrieving user data:");
            Debug.Log(error.GenerateErrorReport());
        });
    }

    #endregion

}
