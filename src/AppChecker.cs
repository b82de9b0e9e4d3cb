using UnityEngine;

public class AppChecker : MonoBehaviour {

	public static string GiftGamePackage;
	public static string GiftGameName;
}
