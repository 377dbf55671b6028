/*
 * Declares the delegate type for the event raised when the command's form closes.
 */
using System;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);
}
