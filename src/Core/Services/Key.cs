/*
 * Holds the text of a pressed key and classifies it by its first character, as either a control
 * key or a digit.
 */
using System;

namespace ValleRel.Core.Services
{
    public class Key
    {
        public Key(string keyPressed)
        {
            this.Name = keyPressed;
        }

        public String Name { get; set; }
        public bool IsControl
        {
	        get
	        {
                // An empty or null Name throws here, and IsDigit does the same.
                return this.Name[0] == '{';
	        }
        }
        public bool IsDigit
        {
	        get
	        {
                return Char.IsDigit(this.Name, 0);
	        }
        }
    }
}
