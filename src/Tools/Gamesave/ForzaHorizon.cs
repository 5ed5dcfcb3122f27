/*
 * Registers the ForzaHorizon tool and, each time a file is opened, wraps the opened stream in a
 * new ForzaHorizonSave. The save object keeps the stream and a list of ForzaSettings, and calls
 * Parse from its constructor. ForzaTypes defines type codes with the same values as the Forza3
 * setting types. BeforeSave leaves the file unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Modio.Core.Controls;
using System.Security.Cryptography;
using Modio.Core.IO;
namespace Modio.Tools.Gamesave
{
    public partial class ForzaHorizon : Tool
    {
        private System.ComponentModel.IContainer components = null;

        public ForzaHorizon()
            : base("4D5309C9", "Forza Horizon", false, "ForzaProfile")
        {
            InitializeComponent();
        }
        private ForzaHorizonSave save;
        /// <summary>
        /// Replaces any previous save object with a fresh one over the newly opened FileIo.
        /// </summary>
        public override void AfterOpen()
        {

            save = new ForzaHorizonSave(FileIo);
        }

        public override void BeforeSave()
        {

        }

        /// <summary>
        /// Disposes the container created in InitializeComponent before the base class releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public class ForzaHorizonSave
        {
            Core.IO.CoreIO io;

            private List<ForzaSettings> HorizonSettings = new List<ForzaSettings>();

            public ForzaHorizonSave(Core.IO.CoreIO io)
            {
                this.io = io;
                Parse();
            }

            private void Parse()
            {
            }

            public class ForzaSettings
            {
                private string property = "";
                /// <summary>
                /// Backed by property, which starts as an empty string rather than null.
                /// </summary>
                public string PropertyName
                {
                    get { return property; }
                    set { property = value; }
                }
                public ForzaSettings(Core.IO.CoreIO io)
                {
                }
            }

            /// <summary>
            /// The values match Forza3SettingDataType; for example, CarID is 0x7 and Float32 is 0x9
            /// in both.
            /// </summary>
            public enum ForzaTypes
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
