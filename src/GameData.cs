/// <summary>
/// Empty base class with a no-argument constructor; GameData_Party_Info derives from it.
/// </summary>
public class GameData
{   
    public GameData()
    {
        
    }
}
