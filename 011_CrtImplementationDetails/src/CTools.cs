/// <summary>
/// This type has only an empty constructor here.
/// </summary>
internal class CTools
{    
    public CTools()
    {
        
    }
}
