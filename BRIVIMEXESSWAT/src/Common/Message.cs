/*
 * Holds registry key and value names as string constants, one user-facing text, and three wrappers
 * that show modal message boxes with fixed buttons.
 */
namespace BRIVIMEX.ES.SWAT.Common
{
    using System;
    using System.Windows.Forms;

    public static class Message
    {
        /// <summary>
        /// A key path written without a hive name.
        /// </summary>
        public const string REG_KEY_NAME = @"Software\BRIVIMEX\SWAT";

        public const string SUB_KEY_SET = @"Settings";
        public const string SUB_KEY_AGREE = @"Agreements";

        public const string SUB_KEY_DISPSET = @"DisplaySettings";
        public const string SUB_KEY_DISPAGREE = @"DisplayAgreements";

        public const string SUB_KEY_LICENSE = @"License";

        public const string REG_NAME_VER = @"Version";
        public const string REG_NAME_APP = "Application";
        public const string REG_NAME_SHOW_INFO = "ShowInformation";

        /// <summary>Shown when a command that needs a drawing runs on another kind of document.</summary>
        public const string NOT_DRAW_DOCUMENT = "The active document is not a drawing. Open a drawing and run the command again.";

        /// <summary>
        /// Title and text swap places here, because MessageBox.Show takes the text first and the
        /// caption second.
        /// </summary>
        public static void ShowOKMessage(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK);
        }

        public static void ShowErrorMessage(string title, string text)
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, so callers compare against those two
        /// values.
        /// </summary>
        public static DialogResult ShowYesNoMessage(string title, string text)
        {
            return MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
