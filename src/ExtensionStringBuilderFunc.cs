/*
 * Empties a StringBuilder by setting its length to zero and refills it with one or more strings.
 * Each method returns the same builder, so calls can be chained.
 */
using System.Text;

public static class ExtensionStringBuilderFunc 
{	
	public static void Clear(this StringBuilder sb)
	{
		sb.Length = 0;
	}
	
	
	public static StringBuilder SetStrings(this StringBuilder sb, params string[] texts)
	{
		Clear(sb);
		
		for(int i=0; i<texts.Length; ++i)
		{
			sb.Append(texts[i]);
		}
	
		return sb;
	}
	
	public static StringBuilder SetString(this StringBuilder sb, string text)
	{
		Clear(sb);
		sb.Append(text);
		
		return sb;
	}
}
