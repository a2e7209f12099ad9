using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashParameters
    {
        /// <summary>
        /// A new parameter set with every value 0.
        /// </summary>
        public unsafe FlashParameters()
            : this(FlashCatalogue.CreateParameters(0))
        {
        }
    }
}
