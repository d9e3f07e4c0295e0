/*
 * A DLL_NF subclass that routes each LD output overload to Emulador.Print, so output appears in
 * the emulator window.
 */
using System.Windows.Forms;
using IT_ABS;

namespace SM_IMPRESSORA_NF
{
    public class SM_IMPRESSORA_NF : DLL_NF
    {
        public SM_IMPRESSORA_NF()
        {
        }
        // _________________________________________
        //
        protected override void LD(char C)
        {
            // Each character becomes its own Print call and therefore its own list entry.
            Emulador.Print(C.ToString());
        }
        // _________________________________________
        //
        protected override void LD(string Texto)
        {
            Emulador.Print(Texto);
        }
        // _________________________________________
        //
        protected override void LD(string Texto, DLL_NF._TipoCmdDual Tipo)
        {
            // Text of the Lcmd kind gets a " >> " prefix to set it apart from ordinary text.
            if (Tipo == DLL_NF._TipoCmdDual.Lcmd)
                Emulador.Print(" >> " + Texto);
            else
                Emulador.Print(Texto);
        }
    }
}
