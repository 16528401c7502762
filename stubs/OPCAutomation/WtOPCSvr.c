/* Stands in for the OPC server toolkit's native library WtOPCSvr.dll, through which part 255's WinTech class makes the
 * In-Sight OPC server (its tags, the clients' reads and writes). The toolkit's authorization code, which turns its
 * 30-minute demo timer off, is a licence: this stand-in always refuses it, so WinTech's constructor stops with
 * "Unable to activate DLL" and none of the toolkit's other entry points is reached; they are not stood in for. */

/* The toolkit's revision, read once by WinTech's static constructor. */
short WTOPCsvrRevision(void)
{
    return 0; /* value not in the sources */
}

/* Deactivate30MinTimer(authorization): a licence check; always refuses (FALSE). */
int Deactivate30MinTimer(const char *authorization)
{
    (void)authorization;
    return 0;
}
