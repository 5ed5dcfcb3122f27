/*
 * Keeps a string only in encrypted form and decrypts it on every read. SecureBool stores a boolean
 * the same way, as its text.
 */
using System;

namespace Modio.Core
{
    public class SecureString
    {
        private byte[] _value;
        private byte[] _lastKey;

        private bool changable = true;

        public SecureString(string str)
        {
            Value = str;
        }

        public SecureString(string str, bool changable)
        {
            Value = str;
            // The value is stored before changable is set, so a read-only instance still holds its
            // initial text.
            this.changable = changable;
        }

        public string Value
        {
            get
            {
                return _value.Decrypt(_lastKey).ToUnicodeString();
            }
            set
            {
                // When changable is false, assignments after construction are ignored silently.
                if (!changable)
                    return;

                // Each assignment creates a new random key, so the stored bytes change even when
                // the same text is set again.
                _lastKey = Misc.CreateRandomEncryptionKey();
                _value = value.ToUnicodeBytes().Encrypt(_lastKey);
            }
        }

        /// <summary>
        /// Returns the decrypted text, which is also what string concatenation with this object
        /// produces.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class SecureBool : SecureString
    {
        public SecureBool(bool value) 
            : base(value.ToString()) { }

        public SecureBool(bool value, bool changable)
            : base(value.ToString(), changable) { }

        public new bool Value {
            get
            {
                // The stored text is "True" or "False" from bool.ToString, which Boolean.Parse
                // accepts.
                return Boolean.Parse(base.Value);
            }
            set
            {
                base.Value = value.ToString();
            }
        }
    }
}
