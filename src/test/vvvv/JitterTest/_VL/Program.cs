/*
 * Runs a Windows Forms host that creates the application object and repeatedly updates it.
 */
using System;

using VL.Core;
using VL.App.WindowsForms;

internal sealed class Program
{
    [STAThread]
    public static void Main()
    {
        // The update delegate casts the host's state back to the created type, so both delegates
        // must use it.
        using var h = new WindowsFormsAppHost(c => _JitterTest_.VVVV.Value.JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh.Create(c), s => ((_JitterTest_.VVVV.Value.JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh)s).Update());
        h.Run();
    }
}
