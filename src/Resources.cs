/// <summary>
/// The program's resources: the images of MiviZo.Properties.Resources, and the named texts the
/// entity classes read (SQL fragments, table and column names, captions), in its other parts.
/// It stands in the global namespace so that it does not hide MiviZo.Properties.Resources from
/// the files that import that namespace.
/// </summary>
internal partial class Resources : global::MiviZo.Properties.Resources
{
}
