/// <summary>
/// Creates one shared T the first time Instance is read, then returns that same object on every
/// later read.
/// </summary>
public class Singleton<T> where T : new()
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new T();
            }

            return m_Instance;
        }
    }
}
