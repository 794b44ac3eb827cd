/*
 * Helpers for sending the log: result types that carry either a value or an error message, JSON
 * serialization through Json.NET, the upload model, and a fixed-size dialog where the user
 * describes the problem. The dialog reports OK or Cancel through its buttons' DialogResult, and
 * Message reads or presets the typed text.
 */
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Результат без значения: успех или текст ошибки.</summary>
    internal class VoidOrError
    {
        public string ErrorMessage { get; private set; }
        public bool IsFailure => ErrorMessage != null;

        public static VoidOrError Void() => new VoidOrError();

        /// <summary>
        /// A null message becomes an empty string, so IsFailure, which only checks ErrorMessage for
        /// null, stays true for every Error result.
        /// </summary>
        public static VoidOrError Error(string message) => new VoidOrError { ErrorMessage = message ?? string.Empty };
    }

    /// <summary>Значение или текст ошибки.</summary>
    internal class ValueOrError<T>
    {
        public T Value { get; private set; }
        public string ErrorMessage { get; private set; }
        public bool IsFailure => ErrorMessage != null;

        /// <summary>
        /// On an error result Value stays default(T), so callers check IsFailure before reading it.
        /// </summary>
        public static ValueOrError<T> FromValue(T value) => new ValueOrError<T> { Value = value };

        public static ValueOrError<T> Error(string message) => new ValueOrError<T> { ErrorMessage = message ?? string.Empty };
    }

    internal static class JsonHelper
    {
        /// <summary>
        /// Uses Json.NET default settings, so properties keep their declared names (e.g. LogFile,
        /// OSVersion) and byte arrays such as LogFile are written as base64 strings.
        /// </summary>
        public static string Serialize(object value) => JsonConvert.SerializeObject(value);
    }

    /// <summary>Журнал, отправляемый в облако.</summary>
    internal class WindowsUploadModel
    {
        public string Settings { get; set; }
        public byte[] LogFile { get; set; }
        public string Version { get; set; }
        public string OSVersion { get; set; }
        public int ProcessorCount { get; set; }
        public string[] Cashboxes { get; set; }
        public string[] Logins { get; set; }
        public string UserDescription { get; set; }
    }

    /// <summary>Окно отправки журнала: комментарий пользователя.</summary>
    internal class SendLogDialog : Form
    {
        private readonly TextBox messageTextBox;

        public SendLogDialog()
        {
            Text = "Отправить журнал";
            ClientSize = new Size(400, 200);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;

            var label = new Label { Text = "Опишите проблему:", Location = new Point(10, 10), AutoSize = true };
            messageTextBox = new TextBox { Multiline = true, Location = new Point(10, 30), Size = new Size(380, 120), ScrollBars = ScrollBars.Vertical };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(234, 160) };
            var cancelButton = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(315, 160) };
            Controls.AddRange(new Control[] { label, messageTextBox, okButton, cancelButton });
            // Enter and Esc close the dialog with OK or Cancel, because each button's DialogResult
            // ends ShowDialog.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Message
        {
            get { return messageTextBox.Text; }
            set { messageTextBox.Text = value; }
        }
    }
}
