/*
 * Exposes two screen-reader speech back ends to the Produire scripting runtime: internal wrappers
 * call native DLL exports through P/Invoke, and the public Produire classes create a fresh wrapper
 * on every call. Speaking, waiting for speech to end, and checking whether the reader is running
 * each map onto one of those exports. Both wait methods poll the speaking status until it is no
 * longer 1.
 */
using System.Runtime.InteropServices;
using System.Threading;


namespace RdrPluginScr
{
	class pctalker
	{
		[DllImport("PCTKUSR.Dll")]
		public static extern int PCTKPRead(string text, string priority, int mode);
		
		[DllImport("PCTKUSR.Dll")]
		public static extern int PCTKGetVStatus();
		
		[DllImport("PCTKUSR.Dll")]
 		public static extern bool PCTKStatus();

    
 		public int SpeakText(string str){
 			// Sends the text at the highest priority string with mode 0, and returns the native
 			// int result unchanged.
 			return PCTKPRead(str,"TTSPRIORITY_HIGHEST",0);
 		}

		public int hassei(){
			return PCTKGetVStatus();

		}

		public bool kidou(){
			return PCTKStatus();
		}
	}
	
	class NvdaBridge
	{
		[DllImport("nvdaControllerClient32.dll", CharSet = CharSet.Unicode)] 
		public static extern void nvdaController_speakText(string text);
		
		[DllImport("nvdaControllerClient32.dll", CharSet = CharSet.Unicode)] 
		public static extern void nvdaController_brailleMessage(string text);

		[DllImport("nvdaControllerClient32.dll")]
		private static extern uint nvdaController_isSpeaking();

		[DllImport("nvdaControllerClient32.dll")]
		private static extern uint nvdaController_testIfRunning ();

		public void SpeakText(string str){
			nvdaController_speakText(str);
		}

		public void ShowBrailleMessage(string str){
			nvdaController_brailleMessage(str);
		}

		public uint hassei(){
			return nvdaController_isSpeaking();
		}

		public static bool IsRunning ()
			{
				// The controller reports success as 0, so any nonzero code makes this false.
				return nvdaController_testIfRunning()==0;
			}

	}

	public class ピーシートーカー:Produire.IProduireStaticClass, Produire.IProduireClass
	{
		[Produire.自分("が")]
		public void しゃべる([Produire.と] string メッセージ)
		{
			pctalker pctk=new pctalker();
			pctk.SpeakText(メッセージ);
		}

		[Produire.自分("の")]
		public void 発声終了を待つ()
		{
			pctalker pctk=new pctalker();
            // Spins without sleeping until the status differs from 1; if it stays 1, this never
            // returns.
            while(true){
			if(pctk.hassei()!=1)
				return;
    		}
		}

		[Produire.自分("が")]
		public bool 起動している()
		{
			pctalker pctk=new pctalker();
			return pctk.kidou();
		}
	}

	public class NVDA:Produire.IProduireStaticClass, Produire.IProduireClass
	{
		[Produire.自分("が")]
		public void しゃべる([Produire.と] string メッセージ)
		{
			NvdaBridge nv=new NvdaBridge();
			nv.SpeakText(メッセージ);
			// The same message is sent to both speech and the braille display.
			nv.ShowBrailleMessage(メッセージ);
		}

		[Produire.自分("の")]
		public void 発声終了を待つ()
		{
			NvdaBridge nv=new NvdaBridge();

            // The 500 ms sleep runs before any polling, so the wait takes at least that long even
            // if speech has already finished.
            Thread.Sleep(500);
            while(true){
			if(nv.hassei()!=1)
				return;
    		}
		}

		[Produire.自分("が")]
		public bool 起動している()
		{

			return NvdaBridge.IsRunning();
		}
	}
}
