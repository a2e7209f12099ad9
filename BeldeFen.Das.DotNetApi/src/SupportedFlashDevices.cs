/*
 * Keeps the supported flash catalogue as three dictionaries keyed by integer ID: manufacturers
 * (each with its devices), opcode sets and parameter sets. It also holds an unmanaged XML parser
 * that is released on Dispose. The Remove methods delete from the global flash directory first and
 * drop the local entry only when that succeeds, so the dictionaries follow the directory. Save
 * exports the catalogue to a fixed file beside the entry executable.
 */
using System;
using System.Collections.Generic;
using BeldeFen.Das.DeviceManagement;
using BeldeFen.Das.DeviceAccess;
using DevConfig = BeldeFen.Das.DeviceConfiguration.Devices.Device;
using AccessDevice = BeldeFen.Das.DeviceManagement.Access.Device;
using BeldeFen.Das.Flash.Chip;
using BeldeFen.Das.xml;
using System.IO;
using System.Reflection;
using BeldeFen.Das.Config.StoredConfig;
using BeldeFen.Das.DeviceManagement.Access;
using System.Windows.Forms;
using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class SupportedFlashDevices : IDisposable
    {
        /// <summary>
        /// Joined to the executable's directory by FlashFilePath; it is a bare name with no
        /// directory of its own.
        /// </summary>
        private static string flashFileName = "flashes.xml";
        private Dictionary<int, FlashManufacturerDetails> manufacturers;
        private Dictionary<int, FlashOpcodes> opcodeSets;
        private Dictionary<int, FlashParameters> parameterSets;
        /// <summary>
        /// Released by DestroyUnmanagedParser and then set to null, so a later Dispose skips the
        /// destroy call.
        /// </summary>
        private unsafe xmlParser* parser;

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                DestroyUnmanagedParser();
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        private unsafe void DestroyUnmanagedParser()
        {
            // The field is copied to a local first and cleared after the destroy call, so repeated
            // calls do nothing once the parser is gone.
            xmlParser* parser = this.parser;
            if (parser != null)
                Module1.DestroyXmlParser(parser, 1u);
            this.parser = null;
        }
    
        public Dictionary<int,FlashManufacturerDetails> Manufacturers
        {
            get
            {
                return manufacturers;
            }
        }

        public Dictionary<int, FlashOpcodes> OpcodeSets
        {
            get
            {
                return opcodeSets;
            }
        }

        public Dictionary<int, FlashParameters> ParameterSets
        {
            get
            {
                return parameterSets;
            }
        }

        /// <summary>
        /// Looks up the manufacturer first and then its device, and returns null if either ID is
        /// missing. For example, a known manufacturer with an unknown device ID gives null.
        /// </summary>
        public FlashDeviceInfo FlashDevice(int manufacturerId, int deviceId)
        {
            if (Manufacturers.ContainsKey(manufacturerId))
                if (Manufacturers[manufacturerId].Devices.ContainsKey(deviceId))
                    return Manufacturers[manufacturerId].Devices[deviceId];
            return null;
        }

        /// <summary>
        /// If the directory delete fails, the dictionary is left untouched and the error code is
        /// returned unchanged.
        /// </summary>
        unsafe public BritetorErrorCode RemoveManufacturer(int manufacturerId)
        {
            BritetorErrorCode result;
            FlashDirectory *Directory = Module1.GetFlashDirectory();

            result = (BritetorErrorCode)Module1.FlashManufacturers_Delete(
                Module1.FlashDirectory_GetManufacturers(Directory),
                (uint)manufacturerId);

            // Removing a key that is not in the dictionary simply does nothing.
            if (result == BritetorErrorCode.Success)
                Manufacturers.Remove(manufacturerId);

            return result;

        }

        /// <summary>
        /// Follows the same directory-first rule as RemoveManufacturer, applied to the opcode sets.
        /// </summary>
        unsafe public BritetorErrorCode RemoveOpcode(int opcodeId)
        {
            BritetorErrorCode result;
            FlashDirectory *Directory = Module1.GetFlashDirectory();

            result = (BritetorErrorCode)Module1.FlashOpcodes_Delete(
                Module1.FlashDirectory_GetOpcodes(Directory),
                (uint)opcodeId);

            if (result == BritetorErrorCode.Success)
                OpcodeSets.Remove(opcodeId);

            return result;
        }

        /// <summary>
        /// Follows the same directory-first rule as RemoveManufacturer, applied to the parameter
        /// sets.
        /// </summary>
        unsafe public BritetorErrorCode RemoveParameterSet(int parameterId)
        {
            BritetorErrorCode result;
            FlashDirectory *Directory = Module1.GetFlashDirectory();

            result = (BritetorErrorCode)Module1.FlashParameters_Delete(
                Module1.FlashDirectory_GetParameters(Directory),
                (uint)parameterId);

            if (result == BritetorErrorCode.Success)
                ParameterSets.Remove(parameterId);

            return result;
        }

        public BritetorErrorCode Save()
        {
            // The result of Export is passed straight back, so callers see its error code.
            return Export(FlashFilePath);
        }

        /// <summary>
        /// The file sits beside the entry executable, so an application at C:\Tools\app.exe saves
        /// to C:\Tools\flashes.xml whatever the current directory is.
        /// </summary>
        private string FlashFilePath
        {
            get
            {
                return System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + flashFileName;
            }
        }
    }
}
