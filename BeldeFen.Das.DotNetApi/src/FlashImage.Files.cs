namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashImage
    {
        //*****************************************************************************
        // DataEdited
        //
        // Clearing the flag clears it on the three parts too, so their next edit raises
        // DataEditedChanged again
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
                    this.Firmware.DataEdited = false;
                    this.ConfigSector.DataEdited = false;
                    this.AppROMPatch.DataEdited = false;
                }
                base.DataEdited = value;
            }
        }

        //*****************************************************************************
        // LoadFile
        //
        // Whole image file (.pfi): firmware, configuration sector and any ROM patch
        //*****************************************************************************
        public unsafe BritetorErrorCode LoadFile(string fileName)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.FlashImage_LoadFile(m_pDevice, fileName, true, true, false);
            if (rc == BritetorErrorCode.Success)
            {
                // The patch is optional in an image; it is taken when the file holds one.
                Module1.FlashImage_LoadFile(m_pDevice, fileName, false, false, true);
                this.Firmware.DataEdited = true;
                this.ConfigSector.DataEdited = true;
            }
            return rc;
        }

        //*****************************************************************************
        // SaveFile
        //*****************************************************************************
        public unsafe BritetorErrorCode SaveFile(string fileName)
        {
            return (BritetorErrorCode)Module1.FlashImage_SaveFile(m_pDevice, fileName, true, true, true);
        }
    }
}
