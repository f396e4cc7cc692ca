/*
 * Maps a meridian key to the two-letter state codes it covers, using an in-memory dictionary
 * filled by Initialize and read by GetStatesForMeridian. Initialize must run first on the same
 * instance; until then every lookup returns null. Keys are either two-digit, zero-padded numeric
 * codes or state abbreviations that map to themselves.
 */
using System.Collections.Generic;

namespace ArcMiraViaTools {
    #region Meridians

    public class Meridians {

        /// <summary>
        /// Keyed by meridian string with the default case-sensitive comparer, so "oh" or "5" find
        /// nothing; each value is the array built for that key, and lookups hand back that same
        /// array instance.
        /// </summary>
        private Dictionary<string, string[]> _meridian2states = new Dictionary<string, string[]>();

        #region Public Methods

        /// <summary>
        /// Uses indexer assignment rather than Add, so calling it again overwrites each entry with
        /// a fresh array instead of throwing on duplicate keys.
        /// </summary>
        public void Initialize() {
            // One scratch list is reused for every entry; ToArray copies its contents into a new
            // array before the next Clear, so clearing never empties an array already stored in
            // the dictionary.
            List<string> states = new List<string>();
            states.Clear();

            // The list is still empty from the Clear above, so this first entry adds directly;
            // every later entry begins with its own Clear.
            states.Add("IN"); states.Add("OH"); _meridian2states["01"] = states.ToArray();
            states.Clear(); states.Add("IN"); states.Add("IL"); _meridian2states["02"] = states.ToArray();
            states.Clear(); states.Add("IL"); _meridian2states["03"] = states.ToArray();
            states.Clear(); states.Add("IL"); _meridian2states["04"] = states.ToArray();
            // A key can list several states, kept in the order added: "05" yields six codes, IA
            // first and SD last.
            states.Clear(); states.Add("IA"); states.Add("MO"); states.Add("AR"); states.Add("MN"); states.Add("ND"); states.Add("SD"); _meridian2states["05"] = states.ToArray();
            states.Clear(); states.Add("SD"); states.Add("WY"); states.Add("NE"); states.Add("CO"); states.Add("KS"); _meridian2states["06"] = states.ToArray();
            states.Clear(); states.Add("SD"); _meridian2states["07"] = states.ToArray();
            states.Clear(); states.Add("ID"); _meridian2states["08"] = states.ToArray();
            states.Clear(); states.Add("MS"); _meridian2states["09"] = states.ToArray();
            states.Clear(); states.Add("MS"); _meridian2states["10"] = states.ToArray();
            states.Clear(); states.Add("OK"); _meridian2states["11"] = states.ToArray();
            states.Clear(); states.Add("AK"); _meridian2states["12"] = states.ToArray();
            states.Clear(); states.Add("AK"); _meridian2states["13"] = states.ToArray();
            states.Clear(); states.Add("AZ"); states.Add("CA"); _meridian2states["14"] = states.ToArray();
            states.Clear(); states.Add("CA"); _meridian2states["15"] = states.ToArray();
            states.Clear(); states.Add("AL"); states.Add("MS"); _meridian2states["16"] = states.ToArray();
            // Different keys may repeat the same state, and one state can appear under many keys;
            // the map gives no reverse lookup from state to meridian.
            states.Clear(); states.Add("OK"); _meridian2states["17"] = states.ToArray();
            states.Clear(); states.Add("LA"); _meridian2states["18"] = states.ToArray();
            states.Clear(); states.Add("MI"); states.Add("OH"); _meridian2states["19"] = states.ToArray();
            states.Clear(); states.Add("MT"); _meridian2states["20"] = states.ToArray();
            states.Clear(); states.Add("NV"); states.Add("CA"); _meridian2states["21"] = states.ToArray();
            states.Clear(); states.Add("AZ"); _meridian2states["22"] = states.ToArray();
            states.Clear(); states.Add("CO"); states.Add("NM"); _meridian2states["23"] = states.ToArray();
            states.Clear(); states.Add("LA"); _meridian2states["24"] = states.ToArray();
            states.Clear(); states.Add("MS"); states.Add("AL"); _meridian2states["25"] = states.ToArray();
            states.Clear(); states.Add("UT"); _meridian2states["26"] = states.ToArray();
            states.Clear(); states.Add("AZ"); states.Add("CA"); states.Add("NV"); _meridian2states["27"] = states.ToArray();
            states.Clear(); states.Add("AK"); _meridian2states["28"] = states.ToArray();
            states.Clear(); states.Add("AL"); states.Add("FL"); _meridian2states["29"] = states.ToArray();
            states.Clear(); states.Add("UT"); _meridian2states["30"] = states.ToArray();
            states.Clear(); states.Add("CO"); _meridian2states["31"] = states.ToArray();
            states.Clear(); states.Add("MS"); _meridian2states["32"] = states.ToArray();
            states.Clear(); states.Add("OR"); states.Add("WA"); _meridian2states["33"] = states.ToArray();
            states.Clear(); states.Add("WY"); _meridian2states["34"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["35"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["36"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["37"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["38"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["39"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["40"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["41"] = states.ToArray();
            // The numeric keys run 01 through 48 without 42, then 91 to 93; any code outside that
            // set, such as "42" or "50", has no entry and GetStatesForMeridian returns null for
            // it.
            states.Clear(); states.Add("OH"); _meridian2states["43"] = states.ToArray();
            states.Clear(); states.Add("AK"); _meridian2states["44"] = states.ToArray();
            states.Clear(); states.Add("AK"); _meridian2states["45"] = states.ToArray();
            states.Clear(); states.Add("WI"); states.Add("MN"); _meridian2states["46"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["47"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["48"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["91"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["92"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["93"] = states.ToArray();

            // States
            states.Clear(); states.Add("CT"); _meridian2states["CT"] = states.ToArray();
            // From here each key is itself a state abbreviation mapped to a one-element array
            // holding that same code, so "TX" returns {"TX"}.
            states.Clear(); states.Add("DE"); _meridian2states["DE"] = states.ToArray();
            states.Clear(); states.Add("GA"); _meridian2states["GA"] = states.ToArray();
            states.Clear(); states.Add("KY"); _meridian2states["KY"] = states.ToArray();
            states.Clear(); states.Add("MA"); _meridian2states["MA"] = states.ToArray();
            states.Clear(); states.Add("MD"); _meridian2states["MD"] = states.ToArray();
            states.Clear(); states.Add("ME"); _meridian2states["ME"] = states.ToArray();
            states.Clear(); states.Add("NC"); _meridian2states["NC"] = states.ToArray();
            states.Clear(); states.Add("NH"); _meridian2states["NH"] = states.ToArray();
            states.Clear(); states.Add("NJ"); _meridian2states["NJ"] = states.ToArray();
            states.Clear(); states.Add("NY"); _meridian2states["NY"] = states.ToArray();
            states.Clear(); states.Add("OH"); _meridian2states["OH"] = states.ToArray();
            states.Clear(); states.Add("PA"); _meridian2states["PA"] = states.ToArray();
            states.Clear(); states.Add("RI"); _meridian2states["RI"] = states.ToArray();
            states.Clear(); states.Add("SC"); _meridian2states["SC"] = states.ToArray();
            states.Clear(); states.Add("TN"); _meridian2states["TN"] = states.ToArray();
            states.Clear(); states.Add("TX"); _meridian2states["TX"] = states.ToArray();
            states.Clear(); states.Add("VA"); _meridian2states["VA"] = states.ToArray();
            states.Clear(); states.Add("VT"); _meridian2states["VT"] = states.ToArray();
            states.Clear(); states.Add("WV"); _meridian2states["WV"] = states.ToArray();

        }
        #endregion

        /// <summary>
        /// Reads the dictionary indexer inside try; a missing key throws KeyNotFoundException and a
        /// null key throws ArgumentNullException, and the empty catch turns both into a null
        /// return, so callers must check for null rather than catch.
        /// </summary>
        public string[] GetStatesForMeridian(string meridian) {
            // The returned array is the one stored in the map, so a caller writing into it changes
            // what later lookups for that key see.
            try { return _meridian2states[meridian]; }
            catch { }
            return null;
        }


    }

    #endregion

}
