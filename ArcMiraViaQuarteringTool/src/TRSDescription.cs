/*
 * Splits a legal description into parts joined by AND or LESS, and each part keeps a command
 * sequence parsed from that part's own text. Parse first normalizes the input through Format: it
 * upper-cases it, turns commas and semicolons into AND, turns fractions such as N/2 into N2, and
 * turns bare numbers 1 to 16 into quarter pairs. It fills the parts with sequence updating
 * switched off, then turns updating back on, so each sequence is parsed from its finished text.
 * Callers then read the results through Parts and Part(i).
 */
using System;
using System.Collections.Generic;

namespace ArcMiraViaTools
{
	class TRSDescriptionPart
	{
		private string _text = "";
		private TRSCommandSequence _sequence = new TRSCommandSequence();
		/// <summary>
		/// When false, setting Text leaves the sequence stale. Switching it back to true reparses
		/// the current text, so a run of appends costs a single parse.
		/// </summary>
		private bool _bUpdateSequence = true;
		private bool _bLess = false;

		public string Text
		{
			get { return _text; }
			set 
			{
				_text = value;

				if (_bUpdateSequence)
				{
					_sequence.Parse(_text);
				}
			}
		}

		public bool UpdateSequence
		{
			get { return _bUpdateSequence; }
			set
			{
				_bUpdateSequence = value;

				if (_bUpdateSequence)
				{
					_sequence.Parse(_text);
				}
			}
		}

		/// <summary>
		/// Parse sets this true only for a part that LESS opened. It is false for the first part
		/// and for parts that AND opened. The class itself only stores the flag.
		/// </summary>
		public bool Subtract
		{
			get { return _bLess; }
			set { _bLess = value; }
		}

		public TRSCommandSequence CommandSequence
		{
			get { return _sequence; }
		}
	}

	class TRSDescription
	{
		private string _text = "";
		private List<TRSDescriptionPart> _parts = new List<TRSDescriptionPart>();

		public TRSDescription()
		{
		}

		public string Format(string sLegalDescription)
		{
			// Convert to upper case
			sLegalDescription = sLegalDescription.ToUpper();

			// Replace delimiters with spaces
			sLegalDescription = sLegalDescription.Replace(",", " AND ");
			sLegalDescription = sLegalDescription.Replace(";", " AND ");

			// Replace some compounds
			sLegalDescription = sLegalDescription.Replace("N/2", "N2");
			sLegalDescription = sLegalDescription.Replace("S/2", "S2");
			sLegalDescription = sLegalDescription.Replace("E/2", "E2");
			sLegalDescription = sLegalDescription.Replace("W/2", "W2");
			sLegalDescription = sLegalDescription.Replace("NE/4", "NE4");
			sLegalDescription = sLegalDescription.Replace("NW/4", "NW4");
			sLegalDescription = sLegalDescription.Replace("SE/4", "SE4");
			sLegalDescription = sLegalDescription.Replace("SW/4", "SW4");

			System.Collections.Specialized.StringCollection colDelim = new System.Collections.Specialized.StringCollection();
			colDelim.Add(" ");
			colDelim.Add("\t");
			colDelim.Add("\r");
			colDelim.Add("\n");

			// Split takes a string array, so the four whitespace delimiters are copied out of the
			// collection first.
			string[] strDelims =
                 new string[4];
			colDelim.CopyTo(strDelims, 0);

			string[] splitString = sLegalDescription.Split(strDelims, StringSplitOptions.RemoveEmptyEntries);

			// BIG AREAS
			sLegalDescription = "";
			for (int i = 0; i < splitString.Length; i++)
			{
				if (i != 0)
				{
					sLegalDescription += " ";
				}

				// Only whole tokens equal to 1 through 16 are replaced, e.g. '7' becomes 'NW4
				// SE4'. Tokens such as '17' or 'NE4' pass through unchanged. Each replacement
				// holds a space, so a later split on spaces yields two tokens.
				if (splitString[i] == "1")
				{
					splitString[i] = "SE4 SE4";
				}
				else if (splitString[i] == "2")
				{
					splitString[i] = "SW4 SE4";
				}
				else if (splitString[i] == "3")
				{
					splitString[i] = "SE4 SW4";
				}
				else if (splitString[i] == "4")
				{
					splitString[i] = "SW4 SW4";
				}
				else if (splitString[i] == "5")
				{
					splitString[i] = "NW4 SW4";
				}
				else if (splitString[i] == "6")
				{
					splitString[i] = "NE4 SW4";
				}
				else if (splitString[i] == "7")
				{
					splitString[i] = "NW4 SE4";
				}
				else if (splitString[i] == "8")
				{
					splitString[i] = "NE4 SE4";
				}
				else if (splitString[i] == "9")
				{
					splitString[i] = "SE4 NE4";
				}
				else if (splitString[i] == "10")
				{
					splitString[i] = "SW4 NE4";
				}
				else if (splitString[i] == "11")
				{
					splitString[i] = "SE4 NW4";
				}
				else if (splitString[i] == "12")
				{
					splitString[i] = "SW4 NW4";
				}
				else if (splitString[i] == "13")
				{
					splitString[i] = "NW4 NW4";
				}
				else if (splitString[i] == "14")
				{
					splitString[i] = "NE4 NW4";
				}
				else if (splitString[i] == "15")
				{
					splitString[i] = "NW4 NE4";
				}
				else if (splitString[i] == "16")
				{
					splitString[i] = "NE4 NE4";
				}
				sLegalDescription += splitString[i];
			}
			// END BIG AREAS

			return sLegalDescription;
		}

		/// <summary>
		/// Always returns true. An empty string leaves zero parts. Any other input yields at least
		/// the leading blank part, even when every token is AND or LESS.
		/// </summary>
		public bool Parse(string sLegalDescription)
		{
			_text = "";
			_parts.Clear();
			if (sLegalDescription.Length == 0) return true;

			_text = sLegalDescription;
			_text = Format(_text);

			string[] splitString = _text.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			// Create a blank part since we have none.
			TRSDescriptionPart blank = new TRSDescriptionPart();
			blank.UpdateSequence = false;
			blank.Subtract = false;
			blank.Text = "";
			_parts.Add(blank);

			for (int i = 0; i < splitString.Length; i++)
			{
				string sValue = splitString[i];

				// Two connectors in a row, or a connector at the end, create a part whose text
				// stays empty.
				if (sValue == "AND" || sValue == "LESS")
				{
					TRSDescriptionPart newPart = new TRSDescriptionPart();
					newPart.UpdateSequence = false;
					newPart.Subtract = (sValue == "LESS") ? true : false;
					newPart.Text = "";
					_parts.Add(newPart);
					continue;
				}
				else
				{
					int cpart = _parts.Count - 1;
					if (_parts[cpart].Text.Length != 0)
					{
						_parts[cpart].Text += " ";
					}
					_parts[cpart].Text += sValue;
				}
			}

			for (int i = 0; i < _parts.Count; i++)
			{
				_parts[i].UpdateSequence = true;
			}

			return true;
		}

		public int Parts
		{
			get { return _parts.Count; }
		}

		public TRSDescriptionPart Part(int i)
		{
			return _parts[i];
		}
	}
}
