/*
 * A list of metes and bounds calls that treats the first usable call as an XY start point, counts
 * the usable calls, finds a call by reference, and joins the calls into a multi-line call string
 * or a legal-description string.
 */
using System.Collections.Generic;

namespace ArcMiraViaTools
{
	/// <summary>
	/// Summary description for MetesBoundsCallCollection.
	/// </summary>
	public class MetesBoundsCallCollection:List<IMetesBoundsCall>
    {


        #region Properties

        /// <summary>
        /// Gets the start of the metes and bounds call.
        /// Could return null, if there are no valid calls.
        /// </summary>
        public XYCall Start
        {
            get
            {

                if (Count == 0)
                {
                    return null;
                }

                try
                {
                    // If no entry is valid, FirstValidIndex is -1 and the indexer throws. If the
                    // first valid call is not an XYCall, the cast throws. Both cases end in the
                    // catch and return null.
                    return (XYCall)this[FirstValidIndex];
                }
                catch
                {
                    return null;
                }
            }
        }



        public int FirstValidIndex
        {
            get
            {
                for (int i = 0; i < this.Count; i++)
                {
                    // An entry is valid only when it is non-null and its CallTypeName is not
                    // "Error". ValidCalls uses the same test.
                    if (this[i] != null && this[i].CallTypeName != "Error")
                        return i;
                }
                // Returns -1 when the list is empty or every entry is null or an error.
                return -1;
            }
        }

        public int ValidCalls
        {
            get
            {
                int v = 0;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i] != null && this[i].CallTypeName != "Error")
                        v++;
                }
                return v;
            }
        }


        #endregion




        #region Methods
        public string ToCallString()
        {
            string call = "";
            string temp = "";
            for (int i = 0; i < this.Count; i++)
            {
                //don't add line breaks to our first call since
                //it will be the begin at... bit
                if (this[i].CallToString(ref temp))
                {
                    // Calls whose CallToString returns false are left out, and the separator goes
                    // only between appended calls.
                    if (call.Length > 0)
                        call += "\r\n";
                    call += temp;
                }
            }
            return call;
        }

        public string ToLegalString()
        {
            string legal = "";
            for (int i = 0; i < this.Count; i++)
            {
                string call = "";
                // Only an XYCall at index 0 becomes the opening "Beginning at" clause. An XYCall
                // elsewhere goes through CallToFullLegalString.
                if (i == 0 && this[i] is XYCall)
                {
                    XYCall xy = (XYCall)(this[i]);
                    call = "Beginning at an XY coordinate recognized as (";
                    call += xy.X + ", " + xy.Y + ") ";
                    legal += call;
                }
                else if (this[i].CallToFullLegalString(ref call))
                {
                    // No line break follows that opening clause. For example, [XY, A, B] gives
                    // "Beginning ... ) A\r\nB".
                    if (legal.Length > 0 && !(i == 1 && this[0] is XYCall))
                        legal += "\r\n";
                    legal += call;
                }
            }
            return legal;
		}

		public int FindCallIndex(IMetesBoundsCall call)
		{
			for(int i=0; i<this.Count; i++)
			{
				// This compares references, so an equal but distinct call gives -1.
				if (call == this[i])
					return i;
			}
			return -1;
		}

        #endregion



    }
}
