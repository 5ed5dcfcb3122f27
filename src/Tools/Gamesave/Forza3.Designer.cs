using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Modio.Core.IO;
namespace Modio.Tools.Gamesave
{
    public partial class Forza3
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Forza3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "Forza3";
            this.Size = new System.Drawing.Size(268, 159);
            this.ResumeLayout(false);

        }

        #endregion

        public class Forza3Save
        {

            private Core.IO.CoreIO io;
            private Core.IO.CoreIO decIo;

            private byte[] aesKey
            {
                get
                {
                    // 16-byte base key (placeholder)
                    return new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                }
            }

            string profileId = "";
            private byte[] hash = new byte[] { };
            private byte[] salt = new byte[] { };

            private byte[] key = new byte[] { };

            private byte[] encryptedData = new byte[] { };

            public List<Forza3Setting> Settings = new List<Forza3Setting>();

            public Forza3Save(Core.IO.CoreIO io, string profileId)
            {
                this.io = io;
                this.profileId = profileId;
                Parse();
            }

            private void Parse()
            {
                int magic = io.Reader.ReadInt32();
                if (magic != 1668117363)
                    throw new Exception("Not a valid Forza 3 save");

                io.Position += 4;

                hash = io.Reader.ReadBytes(20);
                io.Position = 28;

                salt = io.Reader.ReadBytes(20);
                //Forza expects the encrypted data to be padded
                encryptedData = io.Reader.ReadBytes((int)SizeOf(salt));

                key = TransformKey(aesKey, profileId.HexStringToBytes());

                //decrypt the data:
                AesCryptoServiceProvider aes = new AesCryptoServiceProvider() { Key = key, IV = IV(), Padding = PaddingMode.None, Mode = CipherMode.CBC };
                byte[] decrypted = aes.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);

                GetSettings(decrypted);
            }

            void GetSettings(byte[] decryptedData)
            {
                decIo = new Core.IO.CoreIO(decryptedData, Core.IO.EndianStyle.BigEndian);

                List<Modio.Tools.Gamesave.Forza3.Forza3Save.Forza3Setting> settings = new List<Forza3Setting>();

                Forza3Setting setting = new Forza3Setting();
                do
                {
                    setting = new Forza3Setting(decIo);
                    settings.Add(setting);
                }
                while (setting.isValid);

                if (settings.Count == 0)
                    throw new Exception("There were no settings loaded from the save.");
                settings.RemoveAt(settings.Count - 1);
            }


            private byte[] TransformKey(byte[] aesKey, byte[] profileId)
            {
                byte[] ret = new byte[16];
                for (int i = 0; i < 0x10; i++)
                {
                    long a = ((i) & 0xf);
                    long b = (i + 1) & 7;

                    a = aesKey[a];
                    b = profileId[b];
                    a = b ^ a;
                    ret[i] = (byte)a;
                }
                return ret;
            }

            private byte[] IV()
            {
                return salt.Get(4, 16);
            }

            private long SizeOf(byte[] salt)
            {
                long value = (salt[0] << 24) | (salt[1] << 16) | (salt[2] << 8) | (salt[3]);
                long value1 = (salt[4] << 24) | (salt[5] << 16) | (salt[6] << 8) | (salt[7]);
                long value2 = (salt[8] << 24) | (salt[9] << 16) | (salt[10] << 8) | (salt[11]);
                long value3 = (salt[12] << 24) | (salt[13] << 16) | (salt[14] << 8) | (salt[15]);
                long value4 = (salt[16] << 24) | (salt[17] << 16) | (salt[18] << 8) | (salt[19]);

                return ((value2 ^ value1 ^ value3 ^ value4 ^ value) + 15) & 0xfffffff0;

            }

            private byte[] HashKey()
            {
                return null;
            }

            public void Save(Core.IO.CoreIO io)
            {
                foreach (var setting in Settings)
                {
                    setting.Save(io);
                }
                byte[] saveData = io.ToArray();
                //Forza expects the encrypted data to be padded
                Array.Resize(ref saveData, (saveData.Length + 15) & ~15);

                AesCryptoServiceProvider aes = new AesCryptoServiceProvider() { Key = key, IV = IV(), Padding = PaddingMode.None, Mode = CipherMode.CBC };

                byte[] encryptedData = aes.CreateEncryptor().TransformFinalBlock(saveData, 0, saveData.Length);



            }

            public class Forza3Setting
            {
                private string name = "";
                public string Name
                {
                    get
                    {
                        return name;
                    }
                }

                public object Data
                {
                    get
                    {
                        switch (type)
                        {
                            case Forza3SettingDataType.Bool:
                            case Forza3SettingDataType.UInt8:
                                return data[0];
                            case Forza3SettingDataType.UInt16:
                                return BitConverter.ToUInt16(BigEndian(data), 0);
                            case Forza3SettingDataType.UInt32:
                            case Forza3SettingDataType.CarID:
                            case Forza3SettingDataType.Unknown:
                                return BitConverter.ToUInt32(BigEndian(data), 0);
                            case Forza3SettingDataType.UInt64:
                                return BitConverter.ToUInt64(BigEndian(data), 0);
                            case Forza3SettingDataType.Float32:
                                return BitConverter.ToSingle(BigEndian(data), 0);
                        }
                        return data;
                    }
                    set
                    {
                        switch (type)
                        {
                            case Forza3SettingDataType.Bool:
                            case Forza3SettingDataType.UInt8:
                                data = new byte[] { Convert.ToByte(value) };
                                break;
                            case Forza3SettingDataType.UInt16:
                                data = BigEndian(BitConverter.GetBytes(Convert.ToUInt16(value)));
                                break;
                            case Forza3SettingDataType.UInt32:
                            case Forza3SettingDataType.CarID:
                            case Forza3SettingDataType.Unknown:
                                data = BigEndian(BitConverter.GetBytes(Convert.ToUInt32(value)));
                                break;
                            case Forza3SettingDataType.UInt64:
                                data = BigEndian(BitConverter.GetBytes(Convert.ToUInt64(value)));
                                break;
                            case Forza3SettingDataType.Float32:
                                data = BigEndian(BitConverter.GetBytes(Convert.ToSingle(value)));
                                break;
                        }
                    }
                }

                private static byte[] BigEndian(byte[] bytes)
                {
                    byte[] ret = (byte[])bytes.Clone();
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(ret);
                    return ret;
                }

                private long flags;
                private Forza3SettingDataType type;
                private byte[] data;

                public bool isValid = false;

                public Forza3Setting(Core.IO.CoreIO io)
                {
                    try
                    {
                        int nameLength = io.Reader.ReadInt32();
                        if (nameLength < 1)
                        {
                            isValid = false;
                            return;
                        }
                        name = io.Reader.ReadBytes(nameLength).ToASCIIString();
                        if (name.Length == 0)
                        {
                            isValid = false;
                            return;
                        }
                        isValid = true;
                        flags = io.Reader.ReadInt64();
                        type = (Forza3SettingDataType)io.Reader.ReadByte();
                        data = io.Reader.ReadBytes(GetTypeDataLength(type));
                    }
                    catch
                    {
                    }
                }

                public Forza3Setting()
                {
                    isValid = false;
                    name = "";
                    flags = 0;
                    type = Forza3SettingDataType.Bool;
                    data = null;
                }

                public void Save(Core.IO.CoreIO io)
                {
                    io.Writer.Write(name.Length);
                    io.Writer.WriteAsciiString(name);
                    io.Writer.Write(flags);
                    io.Writer.Write((byte)type);
                    io.Writer.Write(data);
                }

                private int GetTypeDataLength(Forza3SettingDataType type)
                {
                    switch (type)
                    {
                        case Forza3SettingDataType.Unknown:
                            return 4;
                        case Forza3SettingDataType.Bool:
                            return 1;
                        case Forza3SettingDataType.UInt8:
                            return 1;
                        case Forza3SettingDataType.UInt16:
                            return 2;
                        case (Forza3SettingDataType.UInt32):
                            return 4;
                        case (Forza3SettingDataType.UInt64):
                            return 8;
                        case (Forza3SettingDataType.CarID):
                            return 4;
                        case (Forza3SettingDataType.Float32):
                            return 4;
                    }

                    return 0;
                }

                private enum Forza3SettingDataTypeLength
                {
                    Unknown = 4,
                    Bool = 1,
                    UInt8 = 1,
                    UInt16 = 2,
                    UInt32 = 4,
                    UInt64 = 8,
                    CarId = 4,
                    Float32 = 4
                }

                public enum Forza3SettingDataType : byte
                {
                    Bool = 0x00,
                    UInt8 = 0x1,
                    UInt16 = 0x2,
                    UInt32 = 0x3,
                    UInt64 = 0x4,
                    CarID = 0x7,
                    Float32 = 0x9,
                    Unknown = 0xF
                }
            }
        }
    }
}
