/*
 * Four distinct outcomes, Invalid 0, Valid 1, Saved 2 and Moved 3; every other name aliases one,
 * e.g. Dirty equals Saved.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public enum ValidationResult
    {
        Invalid,
        Valid,
        Saved,
        Moved,
        Fail_Case0_Random = Invalid, Mismatch = Invalid, NEW_ID = Invalid,
        Pass_AllSame = Valid, Clean = Valid, OK = Valid,
        PassCase2_DiffFS = Saved, Dirty = Saved, HASH_OR_TIME_MISMATCH = Saved,
        PassCase3_MovedOnDisk = Moved
    };
}
