/*
 * Parses a card XML asset into lists of flat string dictionaries. Each AllCards element becomes
 * one dictionary, and each Card child adds its attributes under keys of the form "<name>:<field>".
 * GetUnit and GetSkill differ only in which attributes they read, and PlayerData reads the result
 * through ListLevel.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class LoadXmlData
{
	public TextAsset GameAsset { set; get;}
	/// <summary>
	/// Write-only alias that sets GameAsset; one of the two must be set before GetUnit or GetSkill.
	/// </summary>
	public TextAsset Asset { set{GameAsset=value;} }
	List<Dictionary<string,string>> levels;
	Dictionary<string,string> obj;

	/// <summary>
	/// Null until GetUnit or GetSkill runs; each call replaces the list.
	/// </summary>
	public List<Dictionary<string,string>> ListLevel
	{
		get{return this.levels;}
	}
	public void GetUnit()
	{
		levels= new List<Dictionary<string,string>>();
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, the parser fetches no external DTDs or entities named in the XML.
		xmldoc.XmlResolver = null;

		xmldoc.LoadXml( GameAsset.text);
		
		// Matches AllCards elements at any depth; only children named Card are read, so text,
		// comments and other elements are skipped.
		XmlNodeList nodeList = xmldoc.GetElementsByTagName( "AllCards");
		foreach ( XmlNode node in nodeList)
		{
			XmlNodeList levelsList = node.ChildNodes;
			obj =new Dictionary<string,string>();
			foreach (XmlNode ln in levelsList)
			{
				if(ln.Name =="Card"){
					// Example: a Card with name "Archer" and cooldown "2" stores "Archer:coolDown"
					// = "2". A second Card with the same name in one AllCards makes Dictionary.Add
					// throw ArgumentException. A missing attribute makes the Value read throw
					// NullReferenceException.
					string name =ln.Attributes["name"].Value.ToString();
					obj.Add (name+":name",ln.Attributes["name"].Value);
					// The unit key is spelled coolDown while the attribute is cooldown;
					// LoadUnitCard looks up the coolDown key.
					obj.Add (name+":coolDown",ln.Attributes["cooldown"].Value);
					obj.Add (name+":damage",ln.Attributes["damage"].Value);
					obj.Add (name+":damageUpgra",ln.Attributes["damageUpgra"].Value);
					obj.Add (name+":costingame",ln.Attributes["costingame"].Value);
					obj.Add (name+":hp",ln.Attributes["hp"].Value);
					obj.Add (name+":hpUpgra",ln.Attributes["hpUpgra"].Value);
					obj.Add (name+":defense",ln.Attributes["defense"].Value);
					obj.Add (name+":defenseUpgra",ln.Attributes["defenseUpgra"].Value);
					obj.Add (name+":armor",ln.Attributes["armor"].Value);
					obj.Add (name+":armorUpgra",ln.Attributes["armorUpgra"].Value);
					obj.Add (name+":magicres",ln.Attributes["magicres"].Value);
					obj.Add (name+":magicresUpgra",ln.Attributes["magicresUpgra"].Value);
					obj.Add (name+":range",ln.Attributes["range"].Value);
					obj.Add (name+":speedMove",ln.Attributes["speedMove"].Value);
					obj.Add (name+":speedMoveUpgra",ln.Attributes["speedMoveUpgra"].Value);
					obj.Add (name+":maxBuy",ln.Attributes["maxBuy"].Value);
					obj.Add (name+":costInShop",ln.Attributes["costInShop"].Value);
					obj.Add (name+":costUpgra",ln.Attributes["costUpgra"].Value);	
					obj.Add (name+":idieTime",ln.Attributes["idieTime"].Value);		
				}
			}
			levels.Add(obj);
		}
	}
	
	public void GetSkill()
	{
		levels= new List<Dictionary<string,string>>();
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		
		xmldoc.LoadXml( GameAsset.text);
		
		XmlNodeList nodeList = xmldoc.GetElementsByTagName( "AllCards");
		foreach ( XmlNode node in nodeList)
		{
			XmlNodeList levelsList = node.ChildNodes;
			obj =new Dictionary<string,string>();
			foreach (XmlNode ln in levelsList)
			{
				if(ln.Name =="Card"){
					string name =ln.Attributes["name"].Value.ToString();
					obj.Add (name+":name",ln.Attributes["name"].Value);
					// Skill keys keep the lowercase cooldown, which is the key LoadSkillCard looks
					// up.
					obj.Add (name+":cooldown",ln.Attributes["cooldown"].Value);
					obj.Add (name+":power",ln.Attributes["power"].Value);
					obj.Add (name+":powerUpgra",ln.Attributes["powerUpgra"].Value);
					obj.Add (name+":magicUse",ln.Attributes["magicUse"].Value);
					obj.Add (name+":range",ln.Attributes["range"].Value);
					obj.Add (name+":rangeUpgra",ln.Attributes["rangeUpgra"].Value);
					obj.Add (name+":duration",ln.Attributes["duration"].Value);
					obj.Add (name+":durationUpgra",ln.Attributes["durationUpgra"].Value);
					obj.Add (name+":costInShop",ln.Attributes["costInShop"].Value);
					obj.Add (name+":costUpgra",ln.Attributes["costUpgra"].Value);
				}
			}
			levels.Add(obj);
		}
	}
}
