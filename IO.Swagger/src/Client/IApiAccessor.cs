namespace IO.Swagger.Client
{
    /// <summary>
    /// What every Api class exposes: its configuration, base path and exception factory.
    /// </summary>
    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }

        string GetBasePath();

        ExceptionFactory ExceptionFactory { get; set; }
    }
}
