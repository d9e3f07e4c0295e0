/*
 * Exercises the driver through the host's DLL_NF calls and checks the rows it leaves in the
 * emulator window's list box, along with how that window reacts to Print, Escape, Close and null.
 * Linhas counts the rows already present, runs an action and returns only the rows it added, so no
 * test needs an empty receipt. The window is one static instance kept across tests. Window tests
 * pump messages with Application.DoEvents so queued events are handled before asserting.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IT_ABS;
using Xunit;

// The emulator is one static window: tests that ran at once would share it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SM_IMPRESSORA_NF.Testes
{
    public class Testes
    {
        // The driver made and held as the host does.
        private readonly DLL_NF Driver = new SM_IMPRESSORA_NF();
        // _________________________________________
        //
        private static ListBox Cupom()
        {
            // Takes the window's first control to be the receipt list box.
            return (ListBox)Emulador.EmulBeldelin.Controls[0];
        }
        // _________________________________________
        //
        // The rows that Acao adds to the receipt.
        private static string[] Linhas(Action Acao)
        {
            // The window may not exist before the first print, so zero rows are counted then.
            int Antes = Emulador.EmulBeldelin == null ? 0 : Cupom().Items.Count;
            Acao();
            // Skipping the earlier rows keeps rows from other tests out of the result.
            return Cupom().Items.Cast<string>().Skip(Antes).ToArray();
        }
        // _________________________________________
        //
        [Fact]
        public void Texto_vira_linha()
        {
            Assert.Equal(new[] { "TOTAL R$ 10,00" }, Linhas(() => Driver.Imprime("TOTAL R$ 10,00")));
        }
        // _________________________________________
        //
        [Fact]
        public void Caractere_vira_linha()
        {
            Assert.Equal(new[] { "X" }, Linhas(() => Driver.Imprime('X')));
        }
        // _________________________________________
        //
        [Fact]
        public void Comando_tem_prefixo_e_texto_nao()
        {
            // The Lcmd row gets the " >> " prefix, while the Ltxt row shows the text alone.
            Assert.Equal(new[] { " >> CORTA", "CORTA" }, Linhas(() =>
            {
                Driver.Imprime("CORTA", DLL_NF._TipoCmdDual.Lcmd);
                Driver.Imprime("CORTA", DLL_NF._TipoCmdDual.Ltxt);
            }));
        }
        // _________________________________________
        //
        [Fact]
        public void Print_mostra_sempre_a_mesma_janela()
        {
            Assert.True(Emulador.Print("A"));
            Emulador Janela = Emulador.EmulBeldelin;
            // Hiding the window first makes the second Print have to show it again, and on the
            // same instance.
            Janela.Visible = false;
            Assert.True(Emulador.Print("B"));
            Assert.Same(Janela, Emulador.EmulBeldelin);
            Assert.True(Janela.Visible);
        }
        // _________________________________________
        //
        [Fact]
        public void Escape_esconde_a_janela()
        {
            Emulador.Print("A");
            // The key is pressed on the X display, as a user would (xdotool).
            System.Diagnostics.Process.Start("xdotool", "windowfocus --sync " + Emulador.EmulBeldelin.Handle + " key Escape").WaitForExit();
            // Polls at most 40 times, 50 ms apart (about two seconds), pumping messages so the key
            // press gets handled.
            for (int I = 0; I < 40 && Emulador.EmulBeldelin.Visible; I++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            Assert.False(Emulador.EmulBeldelin.Visible);
        }
        // _________________________________________
        //
        [Fact]
        public void Texto_longo_e_cortado()
        {
            string A48 = new string('a', 48), B40 = new string('b', 40);
            // A 48-character text without line breaks stays one row.
            Assert.Equal(new[] { A48 }, Linhas(() => Driver.Imprime(A48)));
            // Breaks at each line break within the first 41 characters, else cuts at 40.
            Assert.Equal(new[] { "cc", "", B40, "bbbbbbb" }, Linhas(() => Driver.Imprime("cc\n\n" + B40 + "bbbbbbb")));
            // A piece that starts with ESC shows as a blank row.
            Assert.Equal(new[] { " ", B40, "bbbbbbb" }, Linhas(() => Driver.Imprime("\x1b@\n" + B40 + "bbbbbbb")));
        }
        // _________________________________________
        //
        [Fact]
        public void Print_de_nulo_falha()
        {
            // Print reports failure with false instead of throwing.
            Assert.False(Emulador.Print(null));
        }
        // _________________________________________
        //
        [Fact]
        public void Fechar_e_recusado()
        {
            Emulador.Print("A");
            Emulador Janela = Emulador.EmulBeldelin;
            Janela.Close();
            // Processes the close request before checking that the window survived it.
            Application.DoEvents();
            Assert.Same(Janela, Emulador.EmulBeldelin);
            Assert.False(Janela.IsDisposed);
            Assert.True(Janela.Visible);
        }
    }
}
