namespace LorlaLin
{
    public delegate void ProgressSubTaskUpdatedHandler(object sender, ProgressSubTaskUpdatedEventArgs e);
}
