namespace BeldeFen.Das.DotNetApi
{
    public partial class ConfigData
    {
        //*****************************************************************************
        // DataEdited
        //
        // Clearing the flag clears it on every settings block too, so their next edit
        // raises DataEditedChanged again
        //*****************************************************************************
        public new bool DataEdited
        {
            get
            {
                return base.DataEdited;
            }
            set
            {
                if (!value)
                {
                    this.UsbDescriptors.DataEdited = false;
                    this.MiscellaneousSettings.DataEdited = false;
                    this.PowerManagementSettings.DataEdited = false;
                    this.RaidSettings.DataEdited = false;
                    this.PasswordSettings.DataEdited = false;
                    this.EncryptionSettings.DataEdited = false;
                    this.FlashSettings.DataEdited = false;
                }
                base.DataEdited = value;
            }
        }

        //*****************************************************************************
        // LoadFile
        //
        // Configuration file (.pcf) into the working configuration sector. The blocks point at
        // that sector, so they show the loaded values at once.
        //*****************************************************************************
        public unsafe BritetorErrorCode LoadFile(string fileName)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.FlashImage_LoadFile(m_pDevice, fileName, false, true, false);
            if (rc == BritetorErrorCode.Success)
                this.MiscellaneousSettings.DataEdited = true;
            return rc;
        }

        //*****************************************************************************
        // SaveFile
        //*****************************************************************************
        public unsafe BritetorErrorCode SaveFile(string fileName)
        {
            return (BritetorErrorCode)Module1.FlashImage_SaveFile(m_pDevice, fileName, false, true, false);
        }
    }
}
