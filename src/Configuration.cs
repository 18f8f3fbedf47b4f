namespace LandaRel
{
    public class Configuration
    {
        /// <summary>
        /// Unlike the byte codes below, this value needs an int because 257 is above the byte
        /// range.
        /// </summary>
        public const int YI_FILE_MOCKTEST_CTRL = 257;

        // use in the license file to represent what format it is
        public const byte YI_DEMO_SOFTWARE = 0;
        public const byte YI_PROFESSIONAL_SOFTWARE = 1;
        public const byte YI_EXPERT_SOFTWARE = 2;
        public const byte YI_ULTIMATE_SOFTWARE = 3;
        public const byte YI_LOCAL_EXAM_SOFTWARE = 4;
        public const byte YI_REMORE_EXAM_SOFTWARE = 5;
        public const byte YI_ADMIN_SOFTWARE = 6;

        // use in the license file with the same above software license information
        public const byte DEF_MAC_BASED_KEY = 1;
        public const byte DEF_INTERNET_BASED_KEY = 2;

        public const byte YI_ENB_MULTIPLE_CHOICE = 0;

        public const byte MODE_REGULAR_TICKER = 1;
        public const byte MODE_RATES_TICKER = 2;

        // define the constant for the MENU
        public const byte YI_QAMENU_OBJECTIVE = 1;
        public const byte YI_QAMENU_TRUE_FALSE = 2;
        public const byte YI_QAMENU_MATH_FOLLOWING = 3;
        public const byte YI_QAMENU_FILL_BLANK = 4;
        public const byte YI_QAMENU_DETAILED = 5;

        public const int YI_MAX_HEADER_STRING_SIZE = 1000;

        // Define the constan for the menu editor
        public const byte YI_QEDITOR_QA = 0;
        public const byte YI_QEDITOR_Q = 1;
        public const byte YI_QEDITOR_A = 2;
        public const byte YI_QEDITOR_QAA = 3;

        // size of the image
        public const byte IMAGE_WIDTH = 16;
        public const byte IMAGE_HEIGHT = 16;

        // define the constant for YIASFileHeader
        public const byte YI_FILE_COMMONHEADER = 40;

        public const byte YI_FILE_ONLINECOMMONHEADER = 50;
        public const byte YI_FILE_SUBHEADER1 = 79;

        // define the QYFILEHEADER, QMYFILEHEADER, YIASQYNETFILESUBHEADER constant
        public const byte YI_QFILE_HEADER = 70;

        // define the QMYFILEHEADER constant
        public const byte YI_QMFILE_SUBHEADER1 = 64;

        // define the QMYFILENUMHEADER constant
        public const byte YI_QMFILE_SUBHEADER2 = 38;

        // define the YIASQYNETFILESUBHEADER constant
        public const byte YI_QFILE_SUBHEADER1 = 120;

        // Define the constant for the YIASLicenseFileHeader
        public const byte YI_LICENSE_FILE_HEADER = 30;

        // define the constant for the YIASLicenseFileMainHeader
        public const byte YI_LICENSE_FILE_MAIN_HEADER = 25;

        // defien the constant for the YIASLicenseFileRowHeader
        public const byte YI_LICENSE_ROW_HEADER = 10;

        //define the RTFHeader constant
        public const byte RTF_HEADER_ENC = 1;

        //define the constant for refill
        public const byte YI_RECHARGE_FIELD = 17;

        /// <summary>
        /// Stored as a byte, so the option limit can be at most 255.
        /// </summary>
        public const byte MAX_QOBJ_OPTION = 4;

        /// <summary>
        /// This is an instance field, not a const, so each Configuration object starts with the
        /// MAC-based key mode and can change it.
        /// </summary>
        public byte DEF_KEY_MODE = DEF_MAC_BASED_KEY;
    }
}
