/*
 * Button handler whose method has an empty body.
 */
using UnityEngine;

public class SettingsBtn : MonoBehaviour 
{
	public void OnSettingsBtn()
	{

	}
}
