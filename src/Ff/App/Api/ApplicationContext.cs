using System;

namespace Alrato.Ff.App.Api
{
    /// <summary>
    /// The screens an action can be offered on. Flags: an action's supported context is tested with
    /// a bitwise and against the context of the current document screen.
    /// </summary>
    [Flags]
    public enum ApplicationContext
    {
        None = 0,
        Invoice = 0x01,
        CreditNote = 0x02,
        Quote = 0x04,
        SalesOrder = 0x08,
        DeliveryNoteContext = 0x10,
        Reminder = 0x20,

        /// <summary>
        /// Every context.
        /// </summary>
        Mask = Invoice | CreditNote | Quote | SalesOrder | DeliveryNoteContext | Reminder
    }
}
