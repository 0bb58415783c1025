/*
 * Shows a cookie notice whose texts come from an XML TextAsset of per-language strings. Awake
 * parses it into two static tables and keeps one of them: the system language if it gave any
 * entries, otherwise English. Start then fills the dialog through GetString, so Awake must run
 * first. The dialog stays active until OK stores the first-run PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Xml;
using System.Collections;

public class Alert_dialog_cookie : MonoBehaviour {

	private const string URL_COOKIES = "http://www.google.com/policies/technologies/ads/";
	public TextAsset strings;
	private static Hashtable stringsEng;
	private static Hashtable stringsSpec;
	private const string key_first_run = "Ballon_explodes_isFirstRun";
	/// <summary>
	/// Parsing stops once this many matching language blocks have been counted, for example English
	/// plus the system language.
	/// </summary>
	private int maxLangs = 2;
	void Awake()
	{
		stringsEng = new Hashtable();
		stringsSpec = new Hashtable();
		ReadXml();
	}

	void Start () 
	{
		Text text_dialog = GameObject.Find ("Text_dialog").GetComponent<Text> ();
		text_dialog.text = GetString ("cookies");
		Button Button_ok = GameObject.Find ("Button_Ok").GetComponent<Button>();
		Button_ok.onClick.AddListener (OnClickOk);

		Button Button_link_policy = GameObject.Find ("Button_link_policy").GetComponent<Button>();
		Button_link_policy.onClick.AddListener (onClickLink);
		Button_link_policy.GetComponentInChildren<Text> ().text = GetString ("link_policy");

		// Only the presence of the key matters; OnClickOk stores the key name itself as the value.
		bool hasKey = PlayerPrefs.HasKey (key_first_run);
		gameObject.SetActive (!hasKey);
	}

	private void OnClick ()
	{
		Debug.Log("ONCLICK");
	}

	private void OnClickOk ()
	{
		PlayerPrefs.SetString(key_first_run, key_first_run);
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
	}

	private void onClickLink ()
	{
		Debug.Log("onclicklink");
		Application.OpenURL (URL_COOKIES);
	}


	private void ReadXml()
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml (strings.text);
		XmlNodeList langs = xmlDoc.GetElementsByTagName("language");
		int count = 0;
		foreach (XmlNode lang in langs) 
		{
			XmlNodeList langInfos = lang.ChildNodes;
			bool eng=false;
			bool spec=false;
			foreach(XmlNode langInfo in langInfos)
			{
				if(langInfo.Name == "Name")
				{
					if(langInfo.InnerText == "English" )
					{
						eng = true;
						count++;
					}
					else if(langInfo.InnerText == ""+Application.systemLanguage)
					{
						spec = true;
						count++;
					}
				}
				else if(eng)
				{
					if (!stringsEng.ContainsKey(langInfo.Name)) 
					{
						stringsEng.Add(langInfo.Name,langInfo.InnerText);
					}
				}else if(spec)
				{
					if (!stringsSpec.ContainsKey(langInfo.Name)) 
					{
						stringsSpec.Add(langInfo.Name,langInfo.InnerText);
					}
				}
			}
			if(count==maxLangs)
				break;
			eng=false;spec=false;
		}	
		// Exactly one table survives. If the system language contributed any strings, English is
		// dropped; otherwise the system table is dropped. GetString picks its table by which one
		// is null.
		if(stringsSpec.Count>0)
		{
			stringsEng.Clear();stringsEng = null;
		}
		else
		{
			stringsSpec.Clear();stringsSpec = null;
		}
	}
	
	/// <summary>
	/// Returns an empty string for unknown keys. Once the system table is kept, there is no
	/// fallback to English.
	/// </summary>
	public string GetString(string name)
	{
		string returned=string.Empty;
		if (stringsSpec != null) 
		{
			if(stringsSpec.Count>0 && stringsSpec.ContainsKey(name))
				returned=stringsSpec[name].ToString();
		} else 
		{
			if (stringsEng != null && stringsEng.ContainsKey (name))
				returned = stringsEng [name].ToString ();
		}
		return returned;
	}
}
