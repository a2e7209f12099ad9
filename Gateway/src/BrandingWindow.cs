using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.Gateway
{
    /// <summary>
    /// Settings for the appearance of this program
    /// </summary>
    public class BrandingWindowAppearance
    {
        // Stuff relating to the main window

        string titleBarText = string.Empty;
        /// <summary>
        /// Title to be displayed in the title bar
        /// Can incorporate the following:
        /// $vendor$ = vendor of active device
        /// $product$ = product name of active device
        /// </summary>
        public string TitleBarText
        {
            get { return titleBarText; }
            set { titleBarText = value; }
        }

        /// <summary>
        /// Icon to use for the gateway
        /// </summary>
        public Icon TitleBarIcon
        {
            // This is looked up again on every access through the shared Resources object, and can
            // be null when GatewayIconId has no icon entry.
            get { return Branding.Settings.Resources.IconResource(GatewayIconId); }
        }

        string gatewayIconFile = string.Empty;
        /// <summary>
        /// This holds a resource id that is looked up in IconFiles, not a file path, even though
        /// its backing field is named as a file.
        /// </summary>
        public string GatewayIconId
        {
            get { return gatewayIconFile; }
            set { gatewayIconFile = value; }
        }

        /// <summary>
        /// This gives a 720 by 480 window unless configuration overrides it.
        /// </summary>
        Size initialFormSize = new Size(720, 480);
        /// <summary>
        /// Initial size of the program window
        /// </summary>
        public Size FormSize
        {
            get { return initialFormSize; }
            set { initialFormSize = value; }
        }

        int borderWidth = 0;
        /// <summary>
        /// Size of border around the form
        /// </summary>
        public int MarginWidth
        {
            // This is backed by borderWidth. The property name is MarginWidth, and MarginColour
            // paints this margin.
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        /// <summary>
        /// Filename to use in windows startup registry
        /// If this is not empty, Windows startup status will be available from the show menu
        /// </summary>
        string startupRegistryKey = string.Empty;
        /// <summary>
        /// The doc comment above the backing field describes this property. An empty value leaves
        /// the startup option unavailable.
        /// </summary>
        public string StartupRegistryKey
        {
            get { return startupRegistryKey; }
            set { startupRegistryKey = value; }
        }


        string menuExitText = string.Empty;
        /// <summary>
        /// Text in the menu to exit the program
        /// If this is not empty, the programs menu will be available from the main screen
        /// </summary>
        public string MenuExitText
        {
            get { return menuExitText; }
            set { menuExitText = value; }
        }

        string menuShowText = string.Empty;
        /// <summary>
        /// Text in the menu to return from full screen mode
        /// If this is not empty, full screen mode will be enabled if no devices are found
        /// </summary>
        public string MenuShowText
        {
            get { return menuShowText; }
            set { menuShowText = value; }
        }

        string noDevicesError = string.Empty;
        /// <summary>
        /// Error messages to be displayed if no devices are found
        /// This is only displayed if full screen mode detection is not selected
        /// </summary>
        public string NoDevicesError
        {
            get { return noDevicesError; }
            set { noDevicesError = value; }
        }
        string noDevicesHint = string.Empty;
        /// <summary>
        /// Hint displayed if no devices are found, will not be displayed if hideDeviceDetails is set
        /// </summary>
        public string NoDevicesHint
        {
            get { return noDevicesHint; }
            set { noDevicesHint = value; }
        }


        // Buttons

        string okButtonText = string.Empty;
        /// <summary>
        /// Name on the button to indicate completion, default is not to show the button
        /// Not all screens involve an OK button
        /// </summary>
        public string OkButtonText
        {
            get { return okButtonText; }
            set { okButtonText = value; }
        }

        string cancelButtonText = string.Empty;
        /// <summary>
        /// Name on the button to indicate cancel, default is not to show the button
        /// Not all screens involve a cancel button
        /// </summary>
        public string CancelButtonText
        {
            get { return cancelButtonText; }
            set { cancelButtonText = value; }
        }

        string closeButtonText = string.Empty;
        /// <summary>
        /// Name on the button to close the program, will only be shown if main menu selected
        /// </summary>
        public string CloseButtonText
        {
            get { return closeButtonText; }
            set { closeButtonText = value; }
        }

        string saveButtonText = string.Empty;
        /// <summary>
        /// Name on the button to allow saving of settings, if not selected, settings will always be saved when appropriate
        /// </summary>
        public string ApplyButtonText
        {
            // This is backed by a field named for saving. The property name is the one that
            // appears in configuration.
            get { return saveButtonText; }
            set { saveButtonText = value; }
        }

        // Layout of the options

        DockStyle optionButtonAlignment = DockStyle.Top;
        /// <summary>
        /// Specifies whether the option icons appear across the top (DockStyle.Top) or down the left (DockStyle.Left)
        /// </summary>
        public DockStyle OptionButtonAlignment
        {
            get { return optionButtonAlignment; }
            set { optionButtonAlignment = value; }
        }

        int optionButtonSpacing = 0;
        public int OptionButtonSpacing
        {
            get { return optionButtonSpacing; }
            set { optionButtonSpacing = value; }
        }

        int optionButtonMinimumWidth = 0;
        public int OptionButtonMinimumWidth
        {
            get { return optionButtonMinimumWidth; }
            set { optionButtonMinimumWidth = value; }
        }

        bool showButtonTextInHeader = true;
        /// <summary>
        /// Specifies whether the header has formatted text or an image
        /// </summary>
        public bool ShowSelectionDetailsInHeader
        {
            get { return showButtonTextInHeader; }
            set { showButtonTextInHeader = value; }
        }

        string watermarkImageId = "watermark";
        /// <summary>
        /// File to use as a watermark in the background (subject to the layout below)
        /// </summary>
        public string WatermarkImageId
        {
            get { return watermarkImageId; }
            set { watermarkImageId = value; }
        }

        /// <summary>
        /// Image used for the watermark
        /// </summary>
        public Image WatermarkImage
        {
            // The image resolves from the shared Resources cache on each access. It is null when
            // the id has no image entry or the load failed, whatever UseWatermark says.
            get { return Branding.Settings.Resources.ImageResource(watermarkImageId); }
        }

        bool useWatermark = false;
        /// <summary>
        /// Indicates whether the watermark file exists and should be used
        /// </summary>
        public bool UseWatermark
        {
            get { return useWatermark; }
            set { useWatermark = value; }
        }

        ImageLayout watermarkImageLayout = ImageLayout.Stretch;
        /// <summary>
        /// ImageLayout given by System.Windows.Forms.ImageLayout, specified values are Stretch, Center, Left
        /// In addition, Top will extend the top part of the image over the form
        /// </summary>
        public ImageLayout WatermarkImageLayout
        {
            get { return watermarkImageLayout; }
            set { watermarkImageLayout = value; }
        }

        bool showHeaderLine = false;

        /// <summary>
        /// Indicates header should be divided with a line
        /// </summary>
        public bool ShowHeaderLine
        {
            get { return showHeaderLine; }
            set { showHeaderLine = value; }
        }

        int lineWidth = 1;
        /// <summary>
        /// Width of lines on design
        /// </summary>
        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        bool showLargeImage = false;
        /// <summary>
        /// Indicates whether to show a large image on the left/ right of the main page
        /// </summary>
        public bool ShowLargeImage
        {
            get { return showLargeImage; }
            set { showLargeImage = value; }
        }

        bool showSmallImage = true;
        /// <summary>
        /// Indicates whether to show a small image by the buttons
        /// </summary>
        public bool ShowSmallImage
        {
            get { return showSmallImage; }
            set { showSmallImage = value; }
        }

        bool largeImageOnLeft = true;
        /// <summary>
        /// Indicates whether the store logo should be on left (MainMenuLeft) or right (MainMenuRight) of main page
        /// </summary>
        public bool LargeImageOnLeft
        {
            get { return largeImageOnLeft; }
            set { largeImageOnLeft = value; }
        }

        bool smallImageOnLeft = true;
        /// <summary>
        /// Indicates whether the store logo should be on left (MainMenuLeft) or right (MainMenuRight) of main page
        /// </summary>
        public bool SmallImageOnLeft
        {
            get { return smallImageOnLeft; }
            set { smallImageOnLeft = value; }
        }

        string defaultSmallImageId = "smallImage";
        /// <summary>
        /// Filename for image to show by the option button when option is off
        /// </summary>
        public string DefaultSmallImageId
        {
            get { return defaultSmallImageId; }
            set { defaultSmallImageId = value; }
        }

        public Image DefaultSmallImage
        {
            // This resolves through the shared image cache on each access and is null when the id
            // is unmapped or the load failed.
            get { return Branding.Settings.Resources.ImageResource(defaultSmallImageId); }
        }

        string defaultLargeImageId = "largeImage";
        /// <summary>
        /// Filename for image to show at the side of the main page
        /// </summary>
        public string DefaultLargeImageId
        {
            get { return defaultLargeImageId; }
            set { defaultLargeImageId = value; }
        }

        public Image DefaultLargeImage
        {
            // This is null when DefaultLargeImageId has no loadable image entry.
            get { return Branding.Settings.Resources.ImageResource(defaultLargeImageId); }
        }

        string defaultHeaderImageId = "headerImage";
        /// <summary>
        /// Filename for image in the header
        /// </summary>
        public string DefaultHeaderImageId
        {
            get { return defaultHeaderImageId; }
            set { defaultHeaderImageId = value; }
        }

        public Image DefaultHeaderImage
        {
            // This is null when DefaultHeaderImageId has no loadable image entry.
            get { return Branding.Settings.Resources.ImageResource(defaultHeaderImageId); }
        }

        ContentAlignment headerAlignment = ContentAlignment.MiddleCenter;
        /// <summary>
        /// Specifies where in the header bar the image should start
        /// </summary>
        public ContentAlignment HeaderAlignment
        {
            get { return headerAlignment; }
            set { headerAlignment = value; }
        }

        bool showWarningImage = true;
        /// <summary>
        /// Indicates whether to show an image in the warning/error/information bar
        /// </summary>
        public bool ShowWarningImage
        {
            get { return showWarningImage; }
            set { showWarningImage = value; }
        }

        string warningImageId = "warningImage";
        /// <summary>
        /// Filename for image in the warning/error bar
        /// </summary>
        public string WarningImageId
        {
            get { return warningImageId; }
            set { warningImageId = value; }
        }

        public Image WarningImage
        {
            // This is null when WarningImageId has no loadable image entry, even if
            // ShowWarningImage is true.
            get { return Branding.Settings.Resources.ImageResource(warningImageId); }
        }

        bool hideDeviceDetails = false;
        /// <summary>
        /// Indicates whether to hide (true) or to show (false) device details when no device is found
        /// </summary>
        public bool HideDeviceDetails
        {
            get { return hideDeviceDetails; }
            set { hideDeviceDetails = value; }
        }

        int gapAboveOption = 8;
        public int GapAboveOption
        {
            get { return gapAboveOption; }
            set { gapAboveOption = value; }
        }

        // Colours

        string backgroundColorId = "background";
        /// <summary>
        /// Colour used for the background of the form
        /// </summary>
        public string BackgroundColorId
        {
            get { return backgroundColorId; }
            set { backgroundColorId = value; }
        }

        /// <summary>
        /// Every Colour property resolves its id through the shared cache on each access. An id
        /// with no entry in ColorValues gives Transparent, and a malformed value gives White.
        /// </summary>
        public Color BackgroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(BackgroundColorId); }
        }

        string disabledForeColorId = "disabledFore";
        /// <summary>
        /// Colour used for the foreground colour on buttons when they are disabled
        /// </summary>
        public string DisabledForeColorId
        {
            get { return disabledForeColorId; }
            set { disabledForeColorId = value; }
        }

        public Color DisabledForeColor
        {
            get { return Branding.Settings.Resources.ColorResource(DisabledForeColorId); }
        }

        string disabledBackColorId = "disabledBack";
        /// <summary>
        /// Colour used for the background colour on buttons when they are disabled
        /// </summary>
        public string DisabledBackColorId
        {
            get { return disabledBackColorId; }
            set { disabledBackColorId = value; }
        }

        public Color DisabledBackColor
        {
            get { return Branding.Settings.Resources.ColorResource(DisabledBackColorId); }
        }


        string foregroundColorId = "foreground";
        /// <summary>
        /// Colour used for the foreground colour on buttons
        /// </summary>
        public string ForegroundColorId
        {
            get { return foregroundColorId; }
            set { foregroundColorId = value; }
        }

        public Color ForegroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(ForegroundColorId); }
        }

        string selectedForegroundColorId = "selectedForeground";
        public string SelectedForegroundColorId
        {
            get { return selectedForegroundColorId; }
            set { selectedForegroundColorId = value; }
        }

        public Color SelectedForegroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(SelectedForegroundColorId); }
        }

        string selectedBackgroundColorId = "selectedBackground";
        /// <summary>
        /// Colour of the background when an item is selected
        /// </summary>
        public string SelectedBackgroundColorId
        {
            get { return selectedBackgroundColorId; }
            set { selectedBackgroundColorId = value; }
        }

        public Color SelectedBackgroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(SelectedBackgroundColorId); }
        }

        string borderColorId = "border";
        /// <summary>
        /// Colour of the border around option buttons
        /// </summary>
        public string BorderColorId
        {
            get { return borderColorId; }
            set { borderColorId = value; }
        }

        public Color BorderColour
        {
            get { return Branding.Settings.Resources.ColorResource(BorderColorId); }
        }

        string selectedBorderColorId = "selectedBorder";
        /// <summary>
        /// Colour of the border around option buttons
        /// </summary>
        public string SelectedBorderColorId
        {
            get { return selectedBorderColorId; }
            set { selectedBorderColorId = value; }
        }

        public Color SelectedBorderColour
        {
            get { return Branding.Settings.Resources.ColorResource(SelectedBorderColorId); }
        }

        string headerLineColorId = "headerLine";
        /// <summary>
        /// Colour of the divider between the header and the main page
        /// </summary>
        public string HeaderLineColorId
        {
            get { return headerLineColorId; }
            set { headerLineColorId = value; }
        }

        public Color HeaderLineColour
        {
            get { return Branding.Settings.Resources.ColorResource(HeaderLineColorId); }
        }

        string largeImageBorderColorId = "largeImageBorder";
        /// <summary>
        /// Colour of the border around the large image, if ShowLargeImage is set
        /// </summary>
        public string LargeImageBorderColorId
        {
            get { return largeImageBorderColorId; }
            set { largeImageBorderColorId = value; }
        }

        public Color LargeImageBorderColour
        {
            get { return Branding.Settings.Resources.ColorResource(LargeImageBorderColorId); }
        }

        string largeImageBackgroundColorId = "largeImageBackground";
        /// <summary>
        /// Colour of the background behind the large image, if ShowLargeImage is set
        /// </summary>
        public string LargeImageBackgroundColorId
        {
            get { return largeImageBackgroundColorId; }
            set { largeImageBackgroundColorId = value; }
        }

        public Color LargeImageBackgroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(LargeImageBackgroundColorId); }
        }

        string mainPanelColorId = "mainPanel";
        /// <summary>
        /// Colour of the background behind the body of the screen (behind the buttons and messages)
        /// </summary>
        public string MainPanelColorId
        {
            get { return mainPanelColorId; }
            set { mainPanelColorId = value; }
        }

        public Color MainPanelColour
        {
            get { return Branding.Settings.Resources.ColorResource(MainPanelColorId); }
        }

        string optionBackgroundColorId = "optionBackground";
        /// <summary>
        /// Colour of the background behind the option buttons
        /// </summary>
        public string OptionBackgroundColorId
        {
            get { return optionBackgroundColorId; }
            set { optionBackgroundColorId = value; }
        }

        public Color OptionBackgroundColour
        {
            get { return Branding.Settings.Resources.ColorResource(OptionBackgroundColorId); }
        }

        string headerColorId = "header";
        /// <summary>
        /// Colour of the background behind the header
        /// </summary>
        public string HeaderColorId
        {
            get { return headerColorId; }
            set { headerColorId = value; }
        }

        public Color HeaderColour
        {
            get { return Branding.Settings.Resources.ColorResource(HeaderColorId); }
        }

        string marginColorId = "margin";
        /// <summary>
        /// Colour of the margins around the window
        /// </summary>
        public string MarginColorId
        {
            get { return marginColorId; }
            set { marginColorId = value; }
        }

        public Color MarginColour
        {
            get { return Branding.Settings.Resources.ColorResource(MarginColorId); }
        }

        // Names used by the application pages for members above

        [System.Xml.Serialization.XmlIgnore]
        public Size Size
        {
            get { return FormSize; }
            set { FormSize = value; }
        }

        public Icon GatewayIcon
        {
            get { return TitleBarIcon; }
        }

        public Color DisabledForeColour
        {
            get { return DisabledForeColor; }
        }

        public Color DisabledBackColour
        {
            get { return DisabledBackColor; }
        }

        // Fonts, looked up by id in Resources.Fonts

        string defaultFontId = "default";
        public string DefaultFontId
        {
            get { return defaultFontId; }
            set { defaultFontId = value; }
        }
        public Font DefaultFont
        {
            get { return Branding.Settings.Resources.FontResource(defaultFontId); }
        }

        string mainHeaderFontId = "mainHeader";
        public string MainHeaderFontId
        {
            get { return mainHeaderFontId; }
            set { mainHeaderFontId = value; }
        }
        public Font MainHeaderFont
        {
            get { return Branding.Settings.Resources.FontResource(mainHeaderFontId); }
        }

        string secondHeaderFontId = "secondHeader";
        public string SecondHeaderFontId
        {
            get { return secondHeaderFontId; }
            set { secondHeaderFontId = value; }
        }
        public Font SecondHeaderFont
        {
            get { return Branding.Settings.Resources.FontResource(secondHeaderFontId); }
        }

        string thirdHeaderFontId = "thirdHeader";
        public string ThirdHeaderFontId
        {
            get { return thirdHeaderFontId; }
            set { thirdHeaderFontId = value; }
        }
        public Font ThirdHeaderFont
        {
            get { return Branding.Settings.Resources.FontResource(thirdHeaderFontId); }
        }

        string optionFontId = "option";
        public string OptionFontId
        {
            get { return optionFontId; }
            set { optionFontId = value; }
        }
        public Font OptionFont
        {
            get { return Branding.Settings.Resources.FontResource(optionFontId); }
        }

        string buttonFontId = "button";
        public string ButtonFontId
        {
            get { return buttonFontId; }
            set { buttonFontId = value; }
        }
        public Font ButtonFont
        {
            get { return Branding.Settings.Resources.FontResource(buttonFontId); }
        }

        string copyrightFontId = "copyright";
        public string CopyrightFontId
        {
            get { return copyrightFontId; }
            set { copyrightFontId = value; }
        }
        public Font CopyrightFont
        {
            get { return Branding.Settings.Resources.FontResource(copyrightFontId); }
        }

        string deviceFontId = "device";
        public string DeviceFontId
        {
            get { return deviceFontId; }
            set { deviceFontId = value; }
        }
        public Font DeviceFont
        {
            get { return Branding.Settings.Resources.FontResource(deviceFontId); }
        }

        string initialSetupFontId = "initialSetup";
        public string InitialSetupFontId
        {
            get { return initialSetupFontId; }
            set { initialSetupFontId = value; }
        }
        public Font InitialSetupFont
        {
            get { return Branding.Settings.Resources.FontResource(initialSetupFontId); }
        }

        string titleFontId = "title";
        public string TitleFontId
        {
            get { return titleFontId; }
            set { titleFontId = value; }
        }
        public Font TitleFont
        {
            get { return Branding.Settings.Resources.FontResource(titleFontId); }
        }

        string warningFontId = "warning";
        public string WarningFontId
        {
            get { return warningFontId; }
            set { warningFontId = value; }
        }
        public Font WarningFont
        {
            get { return Branding.Settings.Resources.FontResource(warningFontId); }
        }

        // Further layout switches

        public enum ButtonStyle
        {
            Standard,
            Flat,
            Popup,
            System,
            Bitmap
        }

        ButtonStyle windowsButtonStyle = ButtonStyle.Standard;
        /// <summary>
        /// Style of the action buttons; Bitmap paints ButtonBitmap behind the text
        /// </summary>
        public ButtonStyle WindowsButtonStyle
        {
            get { return windowsButtonStyle; }
            set { windowsButtonStyle = value; }
        }

        string buttonBitmapId = "button";
        public string ButtonBitmapId
        {
            get { return buttonBitmapId; }
            set { buttonBitmapId = value; }
        }

        public Image ButtonBitmap
        {
            get { return Branding.Settings.Resources.ImageResource(buttonBitmapId); }
        }

        bool allowCurrentOptionDeselection = false;
        /// <summary>
        /// Clicking the selected option button again shows an empty page
        /// </summary>
        public bool AllowCurrentOptionDeselection
        {
            get { return allowCurrentOptionDeselection; }
            set { allowCurrentOptionDeselection = value; }
        }

        bool invertOptionButtonLayout = false;
        /// <summary>
        /// For left/right option buttons, swaps the sides of the text and the image
        /// </summary>
        public bool InvertOptionButtonLayout
        {
            get { return invertOptionButtonLayout; }
            set { invertOptionButtonLayout = value; }
        }

        bool showHeaderLineUnder = false;
        public bool ShowHeaderLineUnder
        {
            get { return showHeaderLineUnder; }
            set { showHeaderLineUnder = value; }
        }

        int lineUnderWidth = 1;
        public int LineUnderWidth
        {
            get { return lineUnderWidth; }
            set { lineUnderWidth = value; }
        }

        string headerLineUnderColorId = "headerLineUnder";
        public string HeaderLineUnderColorId
        {
            get { return headerLineUnderColorId; }
            set { headerLineUnderColorId = value; }
        }

        public Color HeaderLineUnderColour
        {
            get { return Branding.Settings.Resources.ColorResource(HeaderLineUnderColorId); }
        }

        string multipleDeviceImageId = "multipleDevices";
        public string MultipleDeviceImageId
        {
            get { return multipleDeviceImageId; }
            set { multipleDeviceImageId = value; }
        }

        /// <summary>
        /// Shown beside the device details when more than one device is attached
        /// </summary>
        public Image MultipleDeviceImage
        {
            get { return Branding.Settings.Resources.ImageResource(multipleDeviceImageId); }
        }

        string multipleDeviceText = "{0} devices are attached. Select the device to manage:";
        /// <summary>
        /// Heading of the device selection popup; {0} is the number of devices
        /// </summary>
        public string MultipleDeviceText
        {
            get { return multipleDeviceText; }
            set { multipleDeviceText = value; }
        }

        string noSupportedDevicesHint = string.Empty;
        /// <summary>
        /// Hint displayed if devices are attached but none of them is supported
        /// </summary>
        public string NoSupportedDevicesHint
        {
            get { return noSupportedDevicesHint; }
            set { noSupportedDevicesHint = value; }
        }

        string optionWatermarkImageId = "optionWatermark";
        public string OptionWatermarkImageId
        {
            get { return optionWatermarkImageId; }
            set { optionWatermarkImageId = value; }
        }

        public Image OptionWatermarkImage
        {
            get { return Branding.Settings.Resources.ImageResource(optionWatermarkImageId); }
        }

        bool useOptionWatermark = false;
        public bool UseOptionWatermark
        {
            get { return useOptionWatermark; }
            set { useOptionWatermark = value; }
        }

        string selectionImageId = "selection";
        public string SelectionImageId
        {
            get { return selectionImageId; }
            set { selectionImageId = value; }
        }

        /// <summary>
        /// Shadow image drawn under the selected option button
        /// </summary>
        public Image SelectionImage
        {
            get { return Branding.Settings.Resources.ImageResource(selectionImageId); }
        }

        int selectionMargin = 0;
        /// <summary>
        /// Space kept for SelectionImage beside the option buttons; negative spreads the buttons
        /// over the available height
        /// </summary>
        public int SelectionMargin
        {
            get { return selectionMargin; }
            set { selectionMargin = value; }
        }

        bool showApplicationNameForSelection = false;
        public bool ShowApplicationNameForSelection
        {
            get { return showApplicationNameForSelection; }
            set { showApplicationNameForSelection = value; }
        }

        bool showSingleDeviceDetails = true;
        /// <summary>
        /// Show the device details line when only one device is attached
        /// </summary>
        public bool ShowSingleDeviceDetails
        {
            get { return showSingleDeviceDetails; }
            set { showSingleDeviceDetails = value; }
        }
    }

    /// <summary>
    /// Settings for included resources (images and colours)
    /// </summary>
    public class BrandingResources
    {
        /// <summary>
        /// List of colours that have already been converted from strings
        /// </summary>
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        /// <summary>
        /// Where the colour is not specified, the corresponding string is read from this table
        /// </summary>
        SerializableDictionary<string, string> colorValues = new SerializableDictionary<string, string>();
        /// <summary>
        /// Backup serialization for colourValues
        /// </summary>
        public SerializableDictionary<string, string> ColorValues
        {
            // Assigning a new table here does not reset colours that have already been resolved,
            // so set it before any colour is read.
            get { return colorValues; }
            set { colorValues = value; }
        }

        /// <summary>
        /// Retrieves a resource value from its ID
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <returns></returns>
        public Color ColorResource(string id)
        {
            // Resolved colours are cached by id for the life of this object. Replacing ColorValues
            // later does not clear this cache, so ids already looked up keep their old colour. A
            // null id throws here, because Dictionary does not accept null keys.
            if (colors.ContainsKey(id))
                return colors[id];

            // We don't have it already converted, so get it from the colorValues
            if (colorValues.ContainsKey(id))
            {
                try
                {
                    // A malformed string does not throw here. ColorValue returns White for it, and
                    // that White is what gets cached.
                    Color temp = ColorValue(colorValues[id]);
                    colors.Add(id, temp);
                    return temp;
                }
                catch
                {
                    // The failure is cached as Transparent, so the same id is not parsed again.
                    colors.Add(id, Color.Transparent);
                }
            }

            // An id with no entry in ColorValues gives Transparent. This result is not cached, so
            // a later entry for that id can still be picked up.
            return Color.Transparent;
        }

        /// <summary>
        /// Converts a Color value into a string for storage in the configuration file
        /// Colour string is stored as four pairs of hex values, as Alpha, Red, Green, Blue
        /// eg 01FF0000 = transparent red (01), 80FF0000 = semi-transparent red (80), FF0000FF = blue
        /// </summary>
        /// <param name="color">Colour value to be converted</param>
        /// <returns>Configuration format string for the colour</returns>
        public static string ColorValue(Color color)
        {
            // Each channel is written as exactly two upper-case hex digits in A, R, G, B order, so
            // the result is always eight characters and parses back to the same colour. For
            // example A=128, R=255, G=0, B=0 gives "80FF0000".
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Converts a string from the configuration file into a colour value
        /// Colour string is stored as four pairs of hex values, as Alpha, Red, Green, Blue
        /// eg 01FF0000 = transparent red (01), 80FF0000 = semi-transparent red (80), FF0000FF = blue
        /// </summary>
        /// <param name="value">String from the configuration file</param>
        /// <returns>Colour value for the string</returns>
        public static Color ColorValue(string value)
        {
            try
            {
                // Only the first eight characters are read, and anything after them is ignored.
                // Each two-digit hex pair lies between 0 and 255, so FromArgb never gets an
                // out-of-range channel.
                return Color.FromArgb(
                    int.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(value.Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
            }
            catch
            {
                // A null string, a string under eight characters, or a pair that is not hex all
                // end up here. Callers then get opaque White rather than an exception, so a bad
                // config entry shows as White, not Transparent.
                return Color.White;
            }
        }

        /// <summary>
        /// List of images that have already been loaded
        /// </summary>
        Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// List of image filenames. If the image is not specified, the corresponding image is taken from this table in the config file
        /// if the entry exists in this table it takes priority over the file.
        /// </summary>
        SerializableDictionary<string, string> imageFiles = new SerializableDictionary<string, string>();
        /// <summary>
        /// Backup serialization for imageFiles
        /// </summary>
        public SerializableDictionary<string, string> ImageFiles
        {
            // Assigning a new table here does not clear images already loaded or failed, so set it
            // before any image is read.
            get { return imageFiles; }
            set { imageFiles = value; }
        }

        /// <summary>
        /// Retrieves a resource value from its ID
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <returns></returns>
        public Image ImageResource(string id)
        {
            // Loaded images are cached by id and the same Image instance is handed to every
            // caller. Disposing it in one place would break every other user of that id. Replacing
            // ImageFiles later does not clear this cache.
            if (images.ContainsKey(id))
                return images[id]; // Work out if we've already loaded it

            // We don't have it already loaded, so if it's in the file list, attempt to load the image
            if (imageFiles.ContainsKey(id))
            {
                try
                {
                    // The folder and the file name are joined by plain concatenation with no
                    // separator added, so SupportFileFolder must already end with one for the path
                    // to resolve. Image.FromFile keeps the file open for as long as the Image
                    // exists.
                    Image temp = Image.FromFile(Branding.SupportFileFolder + imageFiles[id]);
                    images.Add(id, temp);
                    return temp;
                }
                catch
                {
                    // A failed load is cached as null. After that, ContainsKey is true, so the id
                    // returns null at once and the file is never loaded again until this object is
                    // replaced.
                    images.Add(id, null); // Record the fact that it failed, so we don't constantly retry in future
                }
            }

            // Callers must handle null, both for ids with no file entry and for files that failed
            // to load.
            return null;
        }

        /// <summary>
        /// List of icons that have already been loaded
        /// </summary>
        Dictionary<string, Icon> icons = new Dictionary<string, Icon>();

        /// <summary>
        /// List of icon filenames. If the icon is not specified, the corresponding icon is taken from this table in the config file
        /// if the entry exists in this table it takes priority over the file.
        /// </summary>
        SerializableDictionary<string, string> iconFiles = new SerializableDictionary<string, string>();
        /// <summary>
        /// Backup serialization for iconFiles
        /// </summary>
        public SerializableDictionary<string, string> IconFiles
        {
            // Assigning a new table here does not clear icons already loaded or failed, so set it
            // before any icon is read.
            get { return iconFiles; }
            set { iconFiles = value; }
        }

        /// <summary>
        /// Retrieves a resource value from its ID
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <returns></returns>
        public Icon IconResource(string id)
        {
            // Icons follow the same caching rules as images. One shared instance is returned per
            // id, and a cached failure is stored as null and never retried.
            if (icons.ContainsKey(id))
                return icons[id]; // Work out if we've already loaded it

            // We don't have it already loaded, so if it's in the file list, attempt to load the icon
            if (iconFiles.ContainsKey(id))
            {
                try
                {
                    // The path is joined by plain concatenation, just as for images, so the
                    // support folder must end with a separator.
                    Icon temp = new Icon(Branding.SupportFileFolder + iconFiles[id]);
                    icons.Add(id, temp);
                    return temp;
                }
                catch
                {
                    icons.Add(id, null); // Record the fact that it failed, so we don't constantly retry in future
                }
            }

            // Null is returned when the id is unmapped or the file could not be loaded as an icon.
            // TitleBarIcon passes this null straight through.
            return null;
        }

        Dictionary<string, Font> fonts = new Dictionary<string, Font>();

        SerializableDictionary<string, FontDetails> fontDetails = new SerializableDictionary<string, FontDetails>();
        public SerializableDictionary<string, FontDetails> Fonts
        {
            get { return fontDetails; }
            set { fontDetails = value; }
        }

        public BrandingResources()
        {
            // Colours present before any XML is applied, under the default colour ids
            colorValues.Add("background", "FFF0F0F0");
            colorValues.Add("disabledFore", "FF6D6D6D");
            colorValues.Add("disabledBack", "FFF0F0F0");
            colorValues.Add("foreground", "FF000000");
            colorValues.Add("selectedForeground", "FFFFFFFF");
            colorValues.Add("selectedBackground", "FF3399FF");
            colorValues.Add("border", "FFA0A0A0");
            colorValues.Add("selectedBorder", "FF3399FF");
            colorValues.Add("headerLine", "FFA0A0A0");
            colorValues.Add("headerLineUnder", "FFA0A0A0");
            colorValues.Add("largeImageBorder", "FFA0A0A0");
            colorValues.Add("largeImageBackground", "FFFFFFFF");
            colorValues.Add("mainPanel", "FFFFFFFF");
            colorValues.Add("optionBackground", "FFF0F0F0");
            colorValues.Add("header", "FFFFFFFF");
            colorValues.Add("margin", "FFF0F0F0");
            // Fonts present before any XML is applied
            fontDetails.Add("default", new FontDetails("Microsoft Sans Serif", 8.25F, false, false));
            fontDetails.Add("mainHeader", new FontDetails("Microsoft Sans Serif", 12F, true, false));
            fontDetails.Add("secondHeader", new FontDetails("Microsoft Sans Serif", 10F, false, false));
            fontDetails.Add("thirdHeader", new FontDetails("Microsoft Sans Serif", 8.25F, false, false));
            fontDetails.Add("option", new FontDetails("Microsoft Sans Serif", 10F, false, false));
            fontDetails.Add("button", new FontDetails("Microsoft Sans Serif", 8.25F, false, false));
            fontDetails.Add("copyright", new FontDetails("Microsoft Sans Serif", 7F, false, false));
            fontDetails.Add("device", new FontDetails("Microsoft Sans Serif", 8.25F, false, false));
            fontDetails.Add("initialSetup", new FontDetails("Microsoft Sans Serif", 10F, true, false));
            fontDetails.Add("title", new FontDetails("Microsoft Sans Serif", 10F, true, false));
            fontDetails.Add("warning", new FontDetails("Microsoft Sans Serif", 8.25F, false, true));
        }

        public Font FontResource(string id)
        {
            // Fonts follow the caching rules of images; an id with no entry gives null, which
            // leaves a control with its parent's font.
            if (fonts.ContainsKey(id))
                return fonts[id];

            if (fontDetails.ContainsKey(id))
            {
                FontDetails details = fontDetails[id];
                FontStyle style = (details.Bold ? FontStyle.Bold : FontStyle.Regular) | (details.Italic ? FontStyle.Italic : FontStyle.Regular);
                Font temp = new Font(details.Name, details.Size, style);
                fonts.Add(id, temp);
                return temp;
            }

            return null;
        }
    }

    /// <summary>
    /// Configuration for the setup wizard
    /// </summary>
    public class BrandingWizard
    {
        int borderWidth = 0;
        /// <summary>
        /// Size of border around the form
        /// </summary>
        public int MarginWidth
        {
            // This is backed by borderWidth, the same pairing as MarginWidth in
            // BrandingWindowAppearance.
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        bool useWatermark = false;
        /// <summary>
        /// Indicates whether the watermark file exists and should be used
        /// </summary>
        public bool UseWatermark
        {
            get { return useWatermark; }
            set { useWatermark = value; }
        }

        bool autoRunWizardIfUninitialised = true;
        /// <summary>
        /// Indicates whether the wizard should run if the device is uninitialised
        /// </summary>
        public bool AutoRunWizardIfUninitialised
        {
            get { return autoRunWizardIfUninitialised; }
            set { autoRunWizardIfUninitialised = value; }
        }

        string wizardNext = string.Empty;
        /// <summary>
        /// Text on the button to move the wizard on
        /// </summary>
        public string WizardNext
        {
            get { return wizardNext; }
            set { wizardNext = value; }
        }

        string wizardBack = string.Empty;
        /// <summary>
        /// Text on the button to move the wizard back
        /// </summary>
        public string WizardBack
        {
            get { return wizardBack; }
            set { wizardBack = value; }
        }

        string wizardCancel = string.Empty;
        /// <summary>
        /// Text on the button to cancel the wizard
        /// </summary>
        public string WizardCancel
        {
            get { return wizardCancel; }
            set { wizardCancel = value; }
        }

        string wizardTitle = string.Empty;
        /// <summary>
        /// Title to be displayed in the header
        /// </summary>
        public string WizardTitle
        {
            get { return wizardTitle; }
            set { wizardTitle = value; }
        }

        string wizardImageId = string.Empty;
        /// <summary>
        /// File to use for the wizards background image
        /// </summary>
        public string WizardImageId
        {
            get { return wizardImageId; }
            set { wizardImageId = value; }
        }

        public Image WizardImage
        {
            // The default id is empty, so this gives an image only if ImageFiles has an entry
            // under that key.
            get { return Branding.Settings.Resources.ImageResource(wizardImageId); }
        }

        bool showHeader = true;
        /// <summary>
        /// Specifies whether the wizard should display a header bar
        /// </summary>
        public bool ShowHeader
        {
            get { return showHeader; }
            set { showHeader = value; }
        }

        /// <summary>
        /// Each section starts as a fresh default instance, so an unset section still returns its
        /// defaults. The setters accept null, though, which would replace them.
        /// </summary>
        BrandingWizardStart start = new BrandingWizardStart();
        public BrandingWizardStart Start
        {
            get { return start; }
            set { start = value; }
        }

        BrandingRaid raid = new BrandingRaid();
        public BrandingRaid Raid
        {
            get { return raid; }
            set { raid = value; }
        }

        BrandingEncryption encryption = new BrandingEncryption();
        public BrandingEncryption Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        BrandingMiscellaneous miscellaneous = new BrandingMiscellaneous();
        public BrandingMiscellaneous Miscellaneous
        {
            get { return miscellaneous; }
            set { miscellaneous = value; }
        }
        BrandingCompletion completion = new BrandingCompletion();
        public BrandingCompletion Completion
        {
            get { return completion; }
            set { completion = value; }
        }

        BrandingDiskManager diskManager = new BrandingDiskManager();
        /// <summary>
        /// This is exposed as Format but backed by the diskManager field. The property name is what
        /// serialization and callers see.
        /// </summary>
        public BrandingDiskManager Format
        {
            get { return diskManager; }
            set { diskManager = value; }
        }
    }

    /// <summary>
    /// Customisation of the display strings in the virtual CD settings section
    /// </summary>
    public class BrandingVirtualCd
    {
        string buttonText = "Virtual CD";
        /// <summary>
        /// Display text for the virtual CD options
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value; }
        }
        /// <summary>
        /// The \n escapes put the description on separate lines when it is displayed.
        /// </summary>
        string description = "As well as disk storage, your device presents a CD drive containing software.\nThis can impact maximum performance so it is recommended that the CD is disabled once this software is installed.";
        /// <summary>
        /// Short default description for the Option
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        string headerDescription = "Show or hide the Virtual CD";
        /// <summary>
        /// Description in the virtual CD header
        /// </summary>
        public string HeaderDescription
        {
            get { return headerDescription; }
            set { headerDescription = value; }
        }

        /// <summary>
        /// FormatWarning and FormatPrompt start out as the same text, but each one can be
        /// overridden on its own.
        /// </summary>
        string formatWarning = "This will cause the disk to be reformatted and all data will be lost\nYou will not be able to show the Virtual CD again";
        /// <summary>
        /// Displayed in the warning bar at the bottom of the display
        /// </summary>
        public string FormatWarning
        {
            get { return formatWarning; }
            set { formatWarning = value; }
        }
        string formatPrompt = "This will cause the disk to be reformatted and all data will be lost\nYou will not be able to show the Virtual CD again";
        /// <summary>
        /// Displayed next to the prompt to remove the option in full screen mode
        /// </summary>
        public string FormatPrompt
        {
            get { return formatPrompt; }
            set { formatPrompt = value; }
        }
        string warning = "Note: if you wish to install the CD software on another PC, you should re-enable this option before removing the device from this PC.";
        /// <summary>
        /// Additional warning text that is displayed in all cases
        /// </summary>
        public string Warning
        {
            get { return warning; }
            set { warning = value; }
        }

        string showText = "Show";
        /// <summary>
        /// Text on the button to show the virtual CD
        /// </summary>
        public string ShowText
        {
            get { return showText; }
            set { showText = value; }
        }

        string hideText = "Hide";
        /// <summary>
        /// Text on the button to hide the virtual CD
        /// </summary>
        public string HideText
        {
            get { return hideText; }
            set { hideText = value; }
        }

        bool disableEncryptionOnRemove = false;
        /// <summary>
        /// Disables encryption during a remove operation, so that the Virtual CD can be reshown on another computer.
        /// Useful if you are shipping lots of units where all storage needs to be encrypted, but the software needs to be deliverable
        /// to a different machine in future
        /// </summary>
        public bool DisableEncryptionOnRemove
        {
            get { return disableEncryptionOnRemove; }
            set { disableEncryptionOnRemove = value; }
        }

        string removeText = "Remove";
        /// <summary>
        /// Text on the button to remove the virtual CD
        /// </summary>
        public string RemoveText
        {
            get { return removeText; }
            set { removeText = value; }
        }

        bool allowHide = true;
        /// <summary>
        /// Indicates whether the option to hide the virtual CD is allowed
        /// </summary>
        public bool AllowHide
        {
            get { return allowHide; }
            set { allowHide = value; }
        }

        bool allowRemove = true;
        /// <summary>
        /// Indicates whether the option to remove the virtual CD is allowed or hidden
        /// </summary>
        public bool AllowRemove
        {
            get { return allowRemove; }
            set { allowRemove = value; }
        }

        /// <summary>
        /// An empty value has a meaning of its own: the comment below says the virtual CD is then
        /// left out of the WAIT or READY state.
        /// </summary>
        string vcdWait = string.Empty;
        /// <summary>
        /// Short string to appear in the top right hand corner if the activity is due to the Virtual CD
        /// if not specified, the virtual CD is not taken into account in determining WAIT or READY
        /// </summary>
        public string VcdWait
        {
            get { return vcdWait; }
            set { vcdWait = value; }
        }

        string virtualCdImageId = "virtualCd";
        /// <summary>
        /// File to use for the background image on the virtual CD page
        /// </summary>
        public string VirtualCdImageId
        {
            get { return virtualCdImageId; }
            set { virtualCdImageId = value; }
        }

        public Image VirtualCdImage
        {
            // The default id is "virtualCd", which resolves only if ImageFiles maps it.
            get { return Branding.Settings.Resources.ImageResource(virtualCdImageId); }
        }

        string showDescription = "Show the virtual CD";
        public string ShowDescription
        {
            get { return showDescription; }
            set { showDescription = value; }
        }

        string hideDescription = "Hide the virtual CD until it is shown again";
        public string HideDescription
        {
            get { return hideDescription; }
            set { hideDescription = value; }
        }

        string removeDescription = "Remove the virtual CD permanently";
        public string RemoveDescription
        {
            get { return removeDescription; }
            set { removeDescription = value; }
        }
    }

    /// <summary>
    /// Allows configuration of how encryption options are displayed. Note that because encryption is an optional feature,
    /// you only have to set up the aspects that you require (see the example configs)
    /// </summary>
    public class BrandingEncryption
    {
        string header = "Encryption";
        /// <summary>
        /// Heading displayed on the Encryption tab
        /// </summary>
        public string EncryptionHeader
        {
            get { return header; }
            set { header = value; }
        }

        bool showEnableEncryption = true;
        /// <summary>
        /// Indicates whether a check box for the user to enable encryption or not is shown
        /// </summary>
        public bool ShowEnableEncryption
        {
            get { return showEnableEncryption; }
            set { showEnableEncryption = value; }
        }

        string enableEncryptionString = "Encrypt your data on this device";
        /// <summary>
        /// String associated with the option to enable encryption
        /// </summary>
        public string EnableEncryptionString
        {
            get { return enableEncryptionString; }
            set { enableEncryptionString = value; }
        }

        bool showEncryptionMode = true;
        /// <summary>
        /// Indicates whether a selection of encryption mode options is displayed
        /// </summary>
        public bool ShowEncryptionMode
        {
            get { return showEncryptionMode; }
            set { showEncryptionMode = value; }
        }

        string encryptionModeHeader = "Encryption mode";
        /// <summary>
        /// Heading for the selection of encryption mode options
        /// </summary>
        public string EncryptionModeHeader
        {
            get { return encryptionModeHeader; }
            set { encryptionModeHeader = value; }
        }

        /// <summary>
        /// XTS is the default mode. EcbMode, CbcMode and XtsMode are only the display titles for
        /// the options.
        /// </summary>
        BeldeFen.Das.DotNetApi.EncryptionBlock.AesEncryptionMode defaultEncryptionMode = BeldeFen.Das.DotNetApi.EncryptionBlock.AesEncryptionMode.XTS;
        /// <summary>
        /// Which mode to default the encryption process to
        /// </summary>
        public BeldeFen.Das.DotNetApi.EncryptionBlock.AesEncryptionMode DefaultEncryptionMode
        {
            get { return defaultEncryptionMode; }
            set { defaultEncryptionMode = value; }
        }

        string ecbMode = "ECB";
        /// <summary>
        /// Title for the ECB mode option
        /// </summary>
        public string EcbMode
        {
            get { return ecbMode; }
            set { ecbMode = value; }
        }

        string cbcMode = "CBC";
        /// <summary>
        /// Title for the CBC mode option
        /// </summary>
        public string CbcMode
        {
            get { return cbcMode; }
            set { cbcMode = value; }
        }

        string xtsMode = "XTS";
        /// <summary>
        /// Title of XTS mode option
        /// </summary>
        public string XtsMode
        {
            get { return xtsMode; }
            set { xtsMode = value; }
        }

        bool showKeyStrength = true;
        /// <summary>
        /// Whether to display key strength options
        /// </summary>
        public bool ShowKeyStrength
        {
            get { return showKeyStrength; }
            set { showKeyStrength = value; }
        }

        string keyStrengthHeader = "Encryption key strength";
        /// <summary>
        /// Prompt for the key strength selection options
        /// </summary>
        public string KeyStrengthHeader
        {
            get { return keyStrengthHeader; }
            set { keyStrengthHeader = value; }
        }

        string strength128 = "128 bit";
        /// <summary>
        /// Title for the 128 bit key strength option
        /// </summary>
        public string KeyStrength128
        {
            get { return strength128; }
            set { strength128 = value; }
        }

        string strength256 = "256 bit";
        /// <summary>
        /// Title for the 256 bit key strength option
        /// </summary>
        public string KeyStrength256
        {
            get { return strength256; }
            set { strength256 = value; }
        }

        string encryptionWarning = "Warning: Changing encryption settings will require these disks to be reformatted, resulting in loss of any current data";
        /// <summary>
        /// Warning that will always be displayed on the Encryption tab
        /// </summary>
        public string EncryptionWarning
        {
            get { return encryptionWarning; }
            set { encryptionWarning = value; }
        }

        string encryptionImageId = "encryption";
        /// <summary>
        /// File to use for the background image on the encryption page
        /// </summary>
        public string EncryptionImageId
        {
            get { return encryptionImageId; }
            set { encryptionImageId = value; }
        }

        public Image EncryptionImage
        {
            // The default id is "encryption", which resolves only if ImageFiles maps it.
            get { return Branding.Settings.Resources.ImageResource(encryptionImageId); }
        }

        bool showPasswordInitialise = true;
        /// <summary>
        /// Indicates whether, if an admin password is specified, the dialog asking for it should be displayed
        /// </summary>
        public bool ShowPasswordInitialise
        {
            get { return showPasswordInitialise; }
            set { showPasswordInitialise = value; }
        }
    }

    /// <summary>
    /// Defines the vendor and product strings that will be presented to the PC as part of an INQUIRY SCSI command
    /// </summary>
    public class InquiryString
    {
        string vendor = string.Empty;
        /// <summary>
        /// Vendor String (use OEM to select high performance)
        /// </summary>
        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        string product = string.Empty;
        /// <summary>
        /// Product String (use OEM to select high performance)
        /// </summary>
        public string Product
        {
            get { return product; }
            set { product = value; }
        }
    }

    /// <summary>
    /// Configuration of the start up screen
    /// </summary>
    public class BrandingWizardStart
    {
        bool showIntroduction = true;
        /// <summary>
        /// Indicates whether to show an introduction section
        /// </summary>
        public bool ShowIntroduction
        {
            get { return showIntroduction; }
            set { showIntroduction = value; }
        }

        string introductionHeader = "Introduction";
        /// <summary>
        /// Prompt for introduction section in welcome tab
        /// </summary>
        public string IntroductionHeader
        {
            get { return introductionHeader; }
            set { introductionHeader = value; }
        }

        string introductionText = "This wizard leads you through configuring and setting up your device";
        /// <summary>
        /// Additonal information in the introduction section on the welcome tab
        /// </summary>
        public string IntroductionText
        {
            get { return introductionText; }
            set { introductionText = value; }
        }

        string introductionWarning = "Warning: Changing most configuration options will cause you to lose any existing data on this device. You will be warned again before commiting changes that will lose any information.";
        /// <summary>
        /// Displayed on the information banner on the first tab
        /// </summary>
        public string IntroductionWarning
        {
            get { return introductionWarning; }
            set { introductionWarning = value; }
        }
    }

}
