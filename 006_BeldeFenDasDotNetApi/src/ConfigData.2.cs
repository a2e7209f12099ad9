namespace BeldeFen.Das.DotNetApi
{
    public partial class ConfigData
    {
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
