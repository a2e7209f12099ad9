/*
 * Builds the designer controls, then calls BrandForm only when DesignMode is not set.
 */
using System.Windows.Forms;
using System.Net.Mail;

using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.Gateway
{
    public partial class GatewayForm : Form
    {
        #region Instance fieldsw

        #endregion

        #region Constructors and destructors

        public GatewayForm()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                BrandForm();
            }
        }


        #endregion

        #region Instance methods




        #endregion
    }
}
