namespace PELRIVO
{
    /// <summary>
    /// The error codes of the licence command-line tool that clcExe runs: the tool's exit code (clcResult.OverallErrorCode)
    /// and the "id" attribute of the error element it writes (clcError, read by name). No part held it: written from its
    /// callers. Only PELRIVO_NO_ERROR = 0 is given by the code (exit code 0 is success); the other numbers are assigned
    /// here in order, as no source gives the tool's exit codes.
    /// </summary>
    public enum clcErrorCodeConstants
    {
        PELRIVO_NO_ERROR = 0,
        GARNOTEC_ACTIVATE_ACTIDEXISTS_1 = 1,
        GARNOTEC_ACTIVATE_INVALIDACTID_1 = 2,
        GARNOTEC_ACT_ASRACTIVATED_2 = 3,
        GARNOTEC_ACT_ASRNOTFOUND_2 = 4,
        GARNOTEC_ACT_CONNECTIONFAILED_2 = 5,
        GARNOTEC_ACT_FAILEDRESPONSE_2 = 6,
        GARNOTEC_ACT_OPERATIONFAILED_1 = 7,
        GARNOTEC_ACT_UNKNOWN_2 = 8,
        GARNOTEC_BACKUP_NOTSDIR_1 = 9,
        GARNOTEC_BACKUP_UNKNOWN_1 = 10,
        GARNOTEC_COMMANDLINE_INVALIDEMERGENCYDIR_1 = 11,
        GARNOTEC_COMMANDLINE_INVALIDEMERGENCYOP_1 = 12,
        GARNOTEC_COMMANDLINE_UNKNOWN_OPTION_1 = 13,
        GARNOTEC_GENERAL_NOFULFILLID_1 = 14,
        GARNOTEC_OPS_ACTIVATIONDENIED_3 = 15,
        GARNOTEC_OPS_INVALIDACTID_3 = 16,
        GARNOTEC_OPS_INVALIDFID_3 = 17,
        GARNOTEC_OPS_REPAIRDENIED_3 = 18,
        GARNOTEC_OPS_RETURNDENIED_3 = 19,
        GARNOTEC_OPS_UNKNOWN_3 = 20,
        GARNOTEC_REPAIR_NOTNEEDED_1 = 21,
        GARNOTEC_SYSTEM_OPENFAILED_1 = 22,
        PELRIVO_COGSLC_TIMEOUT = 23,
        PELRIVO_MALFORMED_ACTIVATION_ERROR = 24,
        PELRIVO_UNKNOWN_ERROR = 25,
    }
}
