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
		XmlNodeList l = xmlDoc.GetElementsByTagName ("language");
		
		int cont = 0;
		//Buscamos las int|string que queremos
		foreach (XmlNode l2 in l) {
			
			XmlNodeList l3 = l2.ChildNodes;
			bool eng = false;
			bool spec = false;
			foreach (XmlNode l4 in l3) {
				
				
				// The Name child must come before the strings of a language; nodes that come
				// earlier are skipped.
				if (l4.Name == "Name") {
					//Si es el idioma de inglés
					if (l4.InnerText == "English") {
						eng = true;
						cont++;
					}
					//Si es el idioma del sistema
					else if (l4.InnerText == "" + Application.systemLanguage) {
						spec = true;
						cont++;
					}
				}else{
					if(eng){
						if (!stringsEng.ContainsKey (l4.Name)) {
							stringsEng.Add (l4.Name, l4.InnerText);
						}
					}
					else if(spec){
						if (!stringsSpec.ContainsKey (l4.Name)) {
							// When a key appears twice, the first value wins.
							stringsSpec.Add (l4.Name, l4.InnerText);
						}
					}
				}
			}
			
			// Stops scanning once both English and the system language are found.
			if(cont == maxLangs){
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
