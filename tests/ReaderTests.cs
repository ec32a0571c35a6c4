using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Runs the example as a child process: the stand-in prints from native code, which a test cannot
// read in its own process.
public class ReaderTests
{
	static string Run(string reader,bool off)
	{
		var start=new ProcessStartInfo("dotnet",new[]{Path.Combine(AppContext.BaseDirectory,"example.dll"),reader,"一","二","三"}){RedirectStandardOutput=true};
		if(off)
			start.Environment["SCREEN_READER_OFF"]="1";
		using var process=Process.Start(start);
		return process.StandardOutput.ReadToEnd();
	}

	[Theory]
	[InlineData("ピーシートーカー","PC-Talker [TTSPRIORITY_HIGHEST]: {0}\n")]
	[InlineData("NVDA","NVDA: {0}\nNVDA braille: {0}\n")]
	public void 順にしゃべり発声終了を待つ(string reader,string lines)
	{
		var clock=Stopwatch.StartNew();
		Assert.Equal(string.Format(lines,"一")+string.Format(lines,"二")+string.Format(lines,"三"),Run(reader,false));
		Assert.True(clock.Elapsed.TotalSeconds>=3);
	}

	[Theory]
	[InlineData("ピーシートーカー")]
	[InlineData("NVDA")]
	public void 起動していなければしゃべらない(string reader)
	{
		Assert.Equal(reader+"は起動していません\n",Run(reader,true));
	}
}
