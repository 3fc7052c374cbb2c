namespace WELSAVO.HTTP.Logic
{
    // Represents the portion of the file that was uploaded.
    public delegate void UploadProcessDlgt(int percentage);
}
