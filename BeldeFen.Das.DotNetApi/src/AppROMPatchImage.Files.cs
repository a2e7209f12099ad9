namespace BeldeFen.Das.DotNetApi
{
    public partial class AppROMPatchImage
    {
        //*****************************************************************************
        // LoadFile / SaveFile
        //
        // ROM patch file (.ppi/.pfp) to and from the working image
        //*****************************************************************************
        public unsafe BritetorErrorCode LoadFile(string fileName)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.FlashImage_LoadFile(m_pDevice, fileName, false, false, true);
            if (rc == BritetorErrorCode.Success)
                DataEdited = true;
            return rc;
        }

        public unsafe BritetorErrorCode SaveFile(string fileName)
        {
            return (BritetorErrorCode)Module1.FlashImage_SaveFile(m_pDevice, fileName, false, false, true);
        }

        //*****************************************************************************
        // CreatePatch
        //
        // Builds the patch that turns the ROM firmware into the application firmware (both
        // firmware files) and puts it in the working image
        //*****************************************************************************
        public unsafe BritetorErrorCode CreatePatch(string romFirmwareFile, string appFirmwareFile)
        {
            BritetorErrorCode rc = (BritetorErrorCode)Module1.AppRomPatch_Create(m_pDevice, romFirmwareFile, appFirmwareFile);
            if (rc == BritetorErrorCode.Success)
                DataEdited = true;
            return rc;
        }
    }
}
