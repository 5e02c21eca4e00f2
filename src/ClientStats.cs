/// <summary>Client-side statistics record kept in Config.client_stats.</summary>
public class ClientStats
{
}
