namespace Torderel.SolvaVel.Interface.Export
{
    /// <summary>
    /// Result codes for the export calls; zero is the only success value. The codes fall into
    /// groups: general file and group or key states from 1 to 16, write errors from 50 and read
    /// errors from 60. Values 17 to 49 and 57 to 59 are unassigned, so a new code should go into
    /// its group's range. Existing numbers must not change, because callers may store or compare
    /// the raw integers. Name and key errors (9 to 11) are distinct from lookup results (6, 12).
    /// </summary>
    public enum ExportReturnValues : int
    {
        /// <summary>
        /// Operation successful
        /// </summary>
        SELF_OK = 0,
        /// <summary>
        /// File could not be opened for reading ( not found?)
        /// </summary>
        SELF_OPEN_ERROR = 1,
        /// <summary>
        /// File is open but not yet ready ( group info not provided? )
        /// </summary>
        SELF_ACCESS_ERROR = 2,

        /// <summary>
        /// Group not found in document
        /// </summary>
        SELF_GROUP_NOT_FOUND = 3,

        /// <summary>
        /// Group already contains elements
        /// </summary>
        SELF_GROUP_EXISTS = 4,

        /// <summary>
        /// Could not close file ( file might still be open)
        /// </summary>
        SELF_CLOSE_ERROR = 5,

        /// <summary>
        /// Key not found in document
        /// </summary>
        SELF_KEY_NOT_FOUND = 6,

        /// <summary>
        /// Document has wrong version
        /// </summary>
        SELF_NOT_VALID_TABLE = 7,

        /// <summary>
        /// File not open
        /// </summary>
        SELF_NOT_OPEN = 8,

        /// <summary>
        /// Groupname not valid
        /// </summary>
        SELF_GROUPNAME_INVALID = 9,

        /// <summary>
        /// Keyname not valid
        /// </summary>
        SELF_KEYNAME_INVALID = 10,

        /// <summary>
        /// Invalid name
        /// </summary>
        SELF_NAME_INVALID = 11,   

        /// <summary>
        /// Group or Key not found
        /// </summary>
        SELF_NOT_FOUND = 12,
        /// <summary>
        /// Group or Key already exists
        /// </summary>
        SELF_EXISTS = 13,
        /// <summary>
        /// Group or Key already deleted
        /// </summary>
        SELF_DELETED = 14,

        /// <summary>
        /// destination is not valid
        /// </summary>
        SELF_DEST_INVALID = 15,

        /// <summary>
        /// The function cannot be carried out with the given arguments (e.g. unknown set kind)
        /// </summary>
        FunctionExecuteError = 16,


        /// <summary>
        /// cannot open file for writing: file exists
        /// </summary>
        SELF_WRITE_OPEN_ERROR = 50,
           
        /// <summary>
        /// Writing to file failed
        /// </summary>
        SELF_WRITE_FAILED = 51,
        
        /// <summary>
        /// No temporary data available while creating file
        /// </summary>
        SELF_WRITE_NO_TEMPSET = 52,
        
        /// <summary>
        /// Trying to create a file with missing info
        /// </summary>
        SELF_WRITE_SETS_MISSING = 53,
        
        /// <summary>
        /// Unable to write VW file: Is open or locked by VW Sync Server
        /// </summary>
        SELF_WRITE_VW_FILE_BUSY = 54,

        /// <summary>
        /// Error while writing file
        /// </summary>
        SELF_WRITE_IO_ERROR = 55,

        /// <summary>
        /// The export file is in the wrong state for the call (e.g. a previous set still open)
        /// </summary>
        ExportFileError = 56,

        /// <summary>
        /// Error while calling one of the add functions: No file opended for read
        /// </summary>
        SELF_READ_OPEN_ERROR = 60,
        
        /// <summary>
        /// Error while reading file: one of the add functions might not have been called
        /// </summary>
        SELF_READ_FAILED = 61,
        
        /// <summary>
        /// Creating a file without creating temp info
        /// </summary>
        SELF_READ_NO_TEMPSET = 62,
        
    }
}
