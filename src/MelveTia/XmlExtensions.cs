/*
 * Extension methods on XmlNode that find attributes and child nodes by exact name, using linear
 * scans. The single lookups return the first match or null. GetChildsWithName collects every
 * match, in document order, into a new list that is empty when nothing matches.
 */
using System.Xml;
using System.Collections.Generic;

namespace MelveTia
{
public static class XmlExtensions
{

	public static bool HasAttribute(this XmlNode node, string atr)
	{
		// The node must be an element, because XmlNode.Attributes is null for other node kinds.
		for(int a=0;a!=node.Attributes.Count;a++)
		{
			if(node.Attributes[a].Name == atr)
			{
				return true;
			}
		}
		return false;
	}
	public static string GetAttribute(this XmlNode node, string atr)
	{
		for(int a=0;a!=node.Attributes.Count;a++)
		{	
			if(node.Attributes[a].Name == atr)
			{
				return node.Attributes[a].Value;
			}
		}
		return null;
	}
	public static XmlNode GetChild(this XmlNode node, string child)
	{
		for(int a=0;a!=node.ChildNodes.Count;a++)
		{					
			if(node.ChildNodes[a].Name == child)
			{
				return node.ChildNodes[a];
			}
		}	
		return null;
	}
	public static List<XmlNode> GetChildsWithName(this XmlNode node, string child)
	{
		List<XmlNode> childs = new List<XmlNode>();
		for(int a=0;a!=node.ChildNodes.Count;a++)
		{					
			if(node.ChildNodes[a].Name == child)
			{
				childs.Add(node.ChildNodes[a]);
			}
		}	
		return childs;
	}
}
}
