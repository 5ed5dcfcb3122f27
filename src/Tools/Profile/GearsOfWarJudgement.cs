/*
 * Loads the game's three title-specific data blocks when a profile opens, joins them into one
 * buffer and passes it to LZO2ADecompress. BeforeSave writes nothing back, so this tool never
 * changes the profile.
 */
using Modio.Core.IO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Modio.Tools.Profile
{
    public class GearsOfWarJudgement : ProfileTool
    {
        public class GearsOfWarJudgementProfile
        {
            /// <summary>
            /// The blocks are copied back to back in the order 1, 2, 3, so the buffer is exactly as
            /// long as the three lengths added together.
            /// </summary>
            public GearsOfWarJudgementProfile(byte[] ts1, byte[] ts2, byte[] ts3)
            {
                byte[] result = new byte[ts1.Length + ts2.Length + ts3.Length];
                Buffer.BlockCopy(ts1, 0, result, 0, ts1.Length);
                Buffer.BlockCopy(ts2, 0, result, ts1.Length, ts2.Length);
                Buffer.BlockCopy(ts3, 0, result, ts1.Length + ts2.Length, ts3.Length);

                ByteExtensions.LZO2ADecompress(result, 0);
                CoreIO io = new CoreIO(result, EndianStyle.BigEndian);
                io.Position = io.Length - 4;
                io.Reader.ReadInt32();
                io.Position = 0;
                io.Reader.ReadBytes((int)io.Length - 4);
            }
        }

        private IContainer components;

        public GearsOfWarJudgement()
            : base("4D530A26", "Gears of War: Judgement", true)
        {
            InitializeComponent();
        }

        GearsOfWarJudgementProfile save;

        public override void AfterOpen()
        {
            // Blocks 1 to 3 are fetched through GetTitleSpecific and handed over in that order.
            save = new GearsOfWarJudgementProfile(GetTitleSpecific(1), GetTitleSpecific(2), GetTitleSpecific(3));
        }

        public override void BeforeSave()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
