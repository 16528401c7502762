/* Stands in for the Windows desktop's kernel32.dll call of part 415 (WaferID): AttachConsole, with which the program
   attaches to the console of the command prompt that started it, so that its help text reaches that prompt. A program
   started from a terminal here writes to that terminal already, so attaching always succeeds (TRUE). Mono maps
   kernel32.dll to itself, so the program's WaferID.exe.config maps this entry to libkernel32.so. */

int AttachConsole(int dwProcessId)
{
    return 1;
}
