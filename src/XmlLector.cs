using UnityEngine;
using System.Collections;
using System.Xml;

public class XmlLector : MonoBehaviour {
    public TextAsset strings;
    //Variable que controla el idioma inglés
    private static Hashtable stringsEng;
    private static Hashtable stringsSpec;
    private int maxLangs=2;
    // Use this for initialization
    void Awake(){
        //Creación de las listas que guardarán los strings en inglés y en el idioma del sistema
        stringsEng = new Hashtable();
        stringsSpec = new Hashtable();
        ReadXml();
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /*
     *Lector del xml donde se guardan los Strings en ingles y espaniol
     */
    void ReadXml(){
		XmlDocument xmlDoc = new XmlDocument ();
		// A null resolver keeps the parser from loading external DTDs or entities.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml (strings.text);
		XmlNodeList langs = xmlDoc.GetElementsByTagName ("language");
		
		int count = 0;
		//Buscamos las int|string que queremos
		foreach (XmlNode lang in langs) {
			
			XmlNodeList langInfos = lang.ChildNodes;
			bool eng = false;
			bool spec = false;
			foreach (XmlNode langInfo in langInfos) {
				
				
				// The Name child must come before the strings of a language; nodes that come
				// earlier are skipped.
				if (langInfo.Name == "Name") {
					//Si es el idioma de inglés
					if (langInfo.InnerText == "English") {
						eng = true;
						count++;
					}
					//Si es el idioma del sistema
					else if (langInfo.InnerText == "" + Application.systemLanguage) {
						spec = true;
						count++;
					}
				}else{
					if(eng){
						if (!stringsEng.ContainsKey (langInfo.Name)) {
							stringsEng.Add (langInfo.Name, langInfo.InnerText);
						}
					}
					else if(spec){
						if (!stringsSpec.ContainsKey (langInfo.Name)) {
							// When a key appears twice, the first value wins.
							stringsSpec.Add (langInfo.Name, langInfo.InnerText);
						}
					}
				}
			}
			
			// Stops scanning once both English and the system language are found.
			if(count == maxLangs){
				break;
			}
			eng = false;
			spec = false;
		}
		// Only one table is kept afterwards; English is dropped whenever any system-language
		// string exists.
		if(stringsSpec.Count >0){

			stringsEng.Clear();
			stringsEng = null;
		}else{
			stringsSpec.Clear();
			stringsSpec = null;
		}
    }

    public string GetString(string name){
        string res = string.Empty;

        // Keys missing from the kept table return empty, with no fallback to English.
        if (stringsSpec!=null)
        {
            if (stringsSpec.Count > 0 && stringsSpec.ContainsKey(name))
            {
                res = stringsSpec[name].ToString();
            }
        }else{
            if (stringsEng != null && stringsEng.ContainsKey(name))
            {
                res = stringsEng[name].ToString();
            }
        }

        
        return res;
    }
}
