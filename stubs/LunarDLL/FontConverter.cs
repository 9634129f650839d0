// Stand-in for the outside LunarDLL COM library (a VB6 ActiveX DLL the program uses through its
// interop types, not available here): the VNI-Windows <-> Unicode font converter. Written from
// the callers only; only the members they use, in both the by-ref form of the COM original and
// the by-value form some callers use.
using System;
using System.Collections.Generic;
using System.Text;

namespace LunarDLL
{
	public interface _FontConverter
	{
		string VNI2UNI(ref string vniText);
		string VNI2UNI(string vniText);
	}

	public interface FontConverter : _FontConverter
	{
	}

	public class FontConverterClass : FontConverter
	{
		// VNI-Windows writes a Vietnamese letter as its base letter followed by one mark byte
		// (tone, or vowel modifier with tone), except for a few letters that have a byte of their
		// own (ơ, ư, đ and i with a tone).
		private static Dictionary<string, string> mhasVni2Uni = new Dictionary<string, string>();
		private static Dictionary<char, string> mhasUni2Vni = new Dictionary<char, string>();

		static FontConverterClass()
		{
			// Unicode base (decomposed), VNI base, VNI marks for no tone, sắc, huyền, hỏi, ngã, nặng.
			string[][] vowels = {
				new string[] { "a", "a", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "a\u0306", "a", "ê", "é", "è", "ú", "ü", "ë" },
				new string[] { "a\u0302", "a", "â", "á", "à", "å", "ã", "ä" },
				new string[] { "e", "e", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "e\u0302", "e", "â", "á", "à", "å", "ã", "ä" },
				new string[] { "i", "", "i", "í", "ì", "æ", "ó", "ò" },
				new string[] { "o", "o", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "o\u0302", "o", "â", "á", "à", "å", "ã", "ä" },
				new string[] { "o\u031B", "ô", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "u", "u", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "u\u031B", "ö", "", "ù", "ø", "û", "õ", "ï" },
				new string[] { "y", "y", "", "ù", "ø", "û", "õ", "î" } };
			string[] tones = { "", "\u0301", "\u0300", "\u0309", "\u0303", "\u0323" };
			foreach (string[] v in vowels)
			{
				for (int t = 0; t < tones.Length; t++)
				{
					string uni = (v[0] + tones[t]).Normalize(NormalizationForm.FormC);
					string vni = v[1] + v[2 + t];
					if (uni != vni)
					{
						addPair(uni, vni);
						addPair(uni.ToUpperInvariant(), vni.ToUpperInvariant());
					}
				}
			}
			addPair("đ", "ñ");
			addPair("Đ", "Ñ");
		}

		private static void addPair(string uni, string vni)
		{
			mhasVni2Uni[vni] = uni;
			mhasUni2Vni[uni[0]] = vni;
		}

		public string VNI2UNI(ref string vniText)
		{
			StringBuilder sb = new StringBuilder();
			string uni;
			int i = 0;
			while (i < vniText.Length)
			{
				if (i + 1 < vniText.Length && mhasVni2Uni.TryGetValue(vniText.Substring(i, 2), out uni))
				{
					sb.Append(uni);
					i += 2;
				}
				else
				{
					sb.Append(mhasVni2Uni.TryGetValue(vniText.Substring(i, 1), out uni) ? uni : vniText.Substring(i, 1));
					i++;
				}
			}
			return sb.ToString();
		}

		public string VNI2UNI(string vniText)
		{
			return VNI2UNI(ref vniText);
		}

		/// <summary>
		/// Unicode (precomposed) to VNI, for the names the library returns.
		/// </summary>
		internal static string UNI2VNI(string uniText)
		{
			StringBuilder sb = new StringBuilder();
			string vni;
			foreach (char c in uniText)
				sb.Append(mhasUni2Vni.TryGetValue(c, out vni) ? vni : c.ToString());
			return sb.ToString();
		}
	}
}
