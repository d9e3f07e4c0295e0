using System;
using System.Windows.Forms;
using IT_ABS;

namespace Exemplo
{
    // Does the host program's part: makes the driver, hands it the arguments and keeps the receipt
    // window on screen until the process is ended.
    public class Programa
    {
        [STAThread]
        public static void Main(string[] Args)
        {
            if (Args.Length == 0)
            {
                Console.WriteLine("Uso: mono Exemplo.exe ARG...  (um caractere, >COMANDO ou texto)");
                return;
            }
            DLL_NF Driver = new SM_IMPRESSORA_NF.SM_IMPRESSORA_NF();
            foreach (string Arg in Args)
            {
                if (Arg.Length == 1)
                    Driver.Imprime(Arg[0]);
                else if (Arg.StartsWith(">"))
                    Driver.Imprime(Arg.Substring(1), DLL_NF._TipoCmdDual.Lcmd);
                else
                    Driver.Imprime(Arg);
            }
            Application.Run(SM_IMPRESSORA_NF.Emulador.EmulBeldelin);
        }
    }
}
