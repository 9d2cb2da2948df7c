// Stand-in for the platform plug-in (ads, store, remote settings, device facts): settings come from files on this machine, no ad ever plays and nothing is bought.
// Settings files: <settings><param name="NAME" type="standard">value</param>…</settings> (type: a PMXmlValueType, remote files only); the local one also lists <inapp key="iap_…" price="0.99" symbol="$"/>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MelveTia;
using UnityEngine;

/// <summary>
/// StartPluginManager does its work only once: it reads the local settings resource into parameters
/// and in-app entries, loads remote settings from the local xmlUrl path, and raises the ready event
/// before returning. RefreshConfig rereads a path and keeps the old RemoteParameters when reading
/// fails.
/// </summary>
public class PMXmlValue
{
	public PMXmlValueType type;
	public string value;
}

public static class PluginManager
{
	public static event PMAction PluginManagerIsReadyEvent;
	public static event PMAction RefreshConfigSuccessEvent;
	public static event PMAction RefreshConfigFailEvent;
	public static event PMAction FailWhileWathchingVideoEvent;
	public static event PMAction<Texture2D> ThumbnailLoadSuccessEvent;
	public static event PMAction ThumbnailLoadErrorEvent;
	public static event PMAction RateThisAppSuccessEvent;
	public static event PMAction RateThisAppFailEvent;
	public static event PMAction RateThisAppWasOpenEvent;

	public static bool IsPluginManagerReady { get; private set; }
	public static Dictionary<string, PMXmlValue> RemoteParameters = new Dictionary<string, PMXmlValue>();

	static Dictionary<string, string> localParameters = new Dictionary<string, string>();
	static Dictionary<string, XmlNode> inapps = new Dictionary<string, XmlNode>();

	public static void StartPluginManager()
	{
		if(IsPluginManagerReady)
		{
			return;
		}
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(((TextAsset)Resources.Load(XMLFile.androidpluginmanager.ToString())).text);
		foreach(XmlNode node in doc.DocumentElement.GetChildsWithName("param"))
		{
			localParameters[node.GetAttribute("name")] = node.InnerText;
		}
		foreach(XmlNode node in doc.DocumentElement.GetChildsWithName("inapp"))
		{
			inapps[node.GetAttribute("key")] = node;
		}
		ReadRemote(GetLocalParameter("xmlUrl"));
		IsPluginManagerReady = true;
		Raise(PluginManagerIsReadyEvent);
	}

	public static string GetLocalParameter(string key)
	{
		return localParameters[key];
	}

	public static void RefreshConfig()
	{
		RefreshConfig(GetLocalParameter("xmlUrl"));
	}

	public static void RefreshConfig(string path)
	{
		Raise(ReadRemote(path) ? RefreshConfigSuccessEvent : RefreshConfigFailEvent);
	}

	static bool ReadRemote(string path)
	{
		XmlDocument doc = new XmlDocument();
		try
		{
			doc.Load(path);
		}
		catch(Exception e)
		{
			Debug.LogWarning("PluginManager: cannot read settings " + path + ": " + e.Message);
			return false;
		}
		RemoteParameters = new Dictionary<string, PMXmlValue>();
		foreach(XmlNode node in doc.DocumentElement.GetChildsWithName("param"))
		{
			PMXmlValue param = new PMXmlValue();
			param.type = (PMXmlValueType)Enum.Parse(typeof(PMXmlValueType), node.GetAttribute("type"));
			param.value = node.InnerText;
			RemoteParameters[node.GetAttribute("name")] = param;
		}
		return true;
	}

	public static string GetDeviceTypeString()
	{
		return SystemInfo.deviceModel;
	}

	public static void DisplayAppInStore(string appId)
	{
		Debug.Log("PluginManager: would open the store page of app " + appId);
	}

	public static void ShowVideoForCoin(string variant)
	{
		Debug.Log("PluginManager: no video ads here (" + variant + ")");
		Raise(FailWhileWathchingVideoEvent);
	}

	public static void ShowRateThisApp()
	{
		Raise(RateThisAppWasOpenEvent);
	}

	public static void CloseRateThisApp()
	{
		Raise(RateThisAppFailEvent);
	}

	public static void LoadThumbnailFromFile(string fileName)
	{
		if(!File.Exists(fileName))
		{
			Raise(ThumbnailLoadErrorEvent);
			return;
		}
		Texture2D tex = new Texture2D(2, 2);
		tex.LoadImage(File.ReadAllBytes(fileName));
		if(ThumbnailLoadSuccessEvent != null)
		{
			ThumbnailLoadSuccessEvent(tex);
		}
	}

	public static string GetInappPrice(string key, bool getFormattedPrice, out string priceSymbol)
	{
		XmlNode inapp = inapps[key];
		priceSymbol = inapp.GetAttribute("symbol");
		string price = inapp.GetAttribute("price");
		return getFormattedPrice ? priceSymbol + price : price;
	}

	static void Raise(PMAction action)
	{
		if(action != null)
		{
			action();
		}
	}
}
