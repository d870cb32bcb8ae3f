/*
 * Describes the XML layout for localized strings. A stringresources root holds a strings list, and
 * each string element carries an id attribute and one text field per language code.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("stringresources")]
public class XMLLocalizedStringContainer
{
    [XmlArray("strings"), XmlArrayItem("string")]
    public List<XMLLocalizedStringNode> xmlLocalizedStringNodes = new List<XMLLocalizedStringNode>();
}

public class XMLLocalizedStringNode
{
    [XmlAttribute("id")]
    public string id;
    public string en;
    public string sk;
    public string es;
    public string pt;
    public string it;
    public string de;
    public string fr;
    public string ru;
    public string chn;
    public string chns;
}
