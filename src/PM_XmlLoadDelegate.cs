/*
 * Callback that receives XML parameters as a string-keyed dictionary of PMXmlValue entries.
 */
using System.Collections.Generic;

public delegate void XmlLoadDelegate(Dictionary<string, PMXmlValue> xmlParams);
