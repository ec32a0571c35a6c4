/* Stand-in for the screen readers' libraries, PC-Talker's PCTKUSR.Dll and NVDA's
   nvdaControllerClient32.dll: prints what they would say, and speaks for one second after each text.
   A reader is running unless the environment variable SCREEN_READER_OFF is set. */
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <uchar.h>

static double speaking_until;

static double now(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC,&t);
	return t.tv_sec+t.tv_nsec/1e9;
}

static int running(void)
{
	return getenv("SCREEN_READER_OFF")==NULL;
}

static void say(const char *line,const char *text,int spoken)
{
	if(!running())
		return;
	printf("%s: %s\n",line,text);
	fflush(stdout);
	if(spoken)
		speaking_until=now()+1;
}

static void say_utf16(const char *line,const char16_t *text,int spoken)
{
	size_t n=0;
	while(text[n])
		n++;
	char out[3*n+1],*in=(char *)text,*o=out;
	size_t in_left=2*n,out_left=3*n;
	iconv_t cd=iconv_open("UTF-8","UTF-16LE");
	iconv(cd,&in,&in_left,&o,&out_left);
	iconv_close(cd);
	*o=0;
	say(line,out,spoken);
}

int PCTKPRead(const char *text,const char *priority,int mode)
{
	char line[256];
	snprintf(line,sizeof line,"PC-Talker [%s]",priority);
	say(line,text,1);
	return 0;
}

int PCTKGetVStatus(void)
{
	return now()<speaking_until;
}

int PCTKStatus(void)
{
	return running();
}

void nvdaController_speakText(const char16_t *text)
{
	say_utf16("NVDA",text,1);
}

void nvdaController_brailleMessage(const char16_t *text)
{
	say_utf16("NVDA braille",text,0);
}

unsigned int nvdaController_isSpeaking(void)
{
	return now()<speaking_until;
}

unsigned int nvdaController_testIfRunning(void)
{
	return !running();
}
