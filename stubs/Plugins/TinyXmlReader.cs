// Stand-in for the TinyXmlReader script: reads the tags of an XML text one by one, with the text after each opening tag.
using System.Net;

public class TinyXmlReader
{
	private readonly string m_xml;
	private int m_index;

	public string tagName = string.Empty;
	public bool isOpeningTag;
	public string content = string.Empty;

	public TinyXmlReader(string xmlString)
	{
		m_xml = xmlString ?? string.Empty;
	}

	// Moves to the next tag; false at the end of the text.
	public bool Read()
	{
		while (true)
		{
			int start = m_xml.IndexOf('<', m_index);
			if (start < 0)
			{
				return false;
			}
			int end = m_xml.IndexOf('>', start);
			if (end < 0)
			{
				return false;
			}
			m_index = end + 1;

			string tag = m_xml.Substring(start + 1, end - start - 1).Trim();
			// Declarations, comments and processing instructions are not tags.
			if (tag.StartsWith("?") || tag.StartsWith("!"))
			{
				continue;
			}

			isOpeningTag = !tag.StartsWith("/");
			if (!isOpeningTag)
			{
				tag = tag.Substring(1);
			}
			bool selfClosing = tag.EndsWith("/");
			tag = tag.TrimEnd('/');
			int space = tag.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });
			tagName = space < 0 ? tag : tag.Substring(0, space);

			content = string.Empty;
			if (isOpeningTag && !selfClosing)
			{
				int next = m_xml.IndexOf('<', m_index);
				content = WebUtility.HtmlDecode((next < 0 ? m_xml.Substring(m_index) : m_xml.Substring(m_index, next - m_index)).Trim());
			}
			return true;
		}
	}

	// Moves to the next tag; false at the end of the text or at the closing tag endingTag.
	public bool Read(string endingTag)
	{
		return Read() && !(tagName == endingTag && !isOpeningTag);
	}
}
