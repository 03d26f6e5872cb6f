namespace Alrato.Ff.App.Logic.Shared
{
    /// <summary>
    /// How a recipient receives a <see cref="MailMessage"/>; the values are the MAPI recipient
    /// classes.
    /// </summary>
    public enum RecipientMode
    {
        /// <summary>
        /// The originator; not used for recipients the user adds.
        /// </summary>
        Originator = 0,

        /// <summary>
        /// To.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Cc.
        /// </summary>
        Copy = 2,

        /// <summary>
        /// Bcc.
        /// </summary>
        BlindCopy = 3
    }
}
