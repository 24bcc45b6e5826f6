/*
 * Stand-in for Mono's SecurityParser, the small XML reader behind Util.LoadXML: it parses with
 * System.Xml and hands the tree back as System.Security.SecurityElement nodes. Bad XML throws.
 */
using System.Security;
using System.Xml;

public class SecurityParser
{
	SecurityElement mRoot;

	public void LoadXml (string xml)
	{
		XmlDocument document = new XmlDocument ();
		document.LoadXml (xml);
		mRoot = ToElement (document.DocumentElement);
	}

	public SecurityElement ToXml ()
	{
		return mRoot;
	}

	static SecurityElement ToElement (XmlElement node)
	{
		SecurityElement element = new SecurityElement (node.Name);
		foreach (XmlAttribute attribute in node.Attributes) {
			element.AddAttribute (attribute.Name, SecurityElement.Escape (attribute.Value));
		}
		foreach (XmlNode child in node.ChildNodes) {
			if (child is XmlElement) {
				element.AddChild (ToElement ((XmlElement)child));
			} else if (child is XmlText) {
				element.Text = SecurityElement.Escape (child.Value);
			}
		}
		return element;
	}
}
