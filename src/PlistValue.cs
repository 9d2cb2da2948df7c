/*
 * Tagged value for property lists: type says which of the bool, string, array or dict fields holds
 * the data.
 */
using UnityEngine;

public enum PlistValueType
{
	dict_value, array_vaule, number_value, boolean_vaule, string_vaule, date_value, data_value
}
public struct PlistValue
{
	public PlistValueType type;

	public bool bValue;
	public string sValue;
	public PlistValue[] array;
	public object dict;
}
