// Stand-in for a plugin's match class (plugin not available here): the scripts only use it as a field type.
public class GumblerMatch
{
}
