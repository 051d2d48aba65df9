/*
 * Reads each non-empty line's leading integer as a Unicode code point and concatenates the
 * matching characters into a local string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FontUnicodeParser : MonoBehaviour {
	public TextAsset textAsset;

	void Start() {
		string text = textAsset.text;
		string[] lines = text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

		List<int> unicodeValues = new List<int>();
		foreach (string line in lines) {
			// Empty lines are skipped; another line without a leading integer throws.
			unicodeValues.Add(int.Parse(line.Split(new char[] { ':' })[0]));
		}

		string charString = string.Empty;
		foreach (int unicodeValue in unicodeValues) {
			// A line starting "65:" yields "A"; values outside the code point range or in the
			// surrogate range throw.
			string s = char.ConvertFromUtf32(unicodeValue);
			charString += s;
		}
	}
}
