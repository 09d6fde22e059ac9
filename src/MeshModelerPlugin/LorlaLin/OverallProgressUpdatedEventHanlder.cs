namespace LorlaLin
{
    public delegate void OverallProgressUpdatedHandler(object sender, OverallProgressEventArgs e);
}
