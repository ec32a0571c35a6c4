// The host's part: creates the plug-in class named by the first argument, as a script would, and
// has it speak each text after it.
using System;
using System.Linq;

dynamic 読み上げ=Activator.CreateInstance(typeof(RdrPluginScr.NVDA).Assembly.GetType("RdrPluginScr."+args[0]));
if(!読み上げ.起動している())
{
	Console.WriteLine(args[0]+"は起動していません");
	return;
}
foreach(string メッセージ in args.Skip(1))
{
	読み上げ.しゃべる(メッセージ);
	読み上げ.発声終了を待つ();
}
