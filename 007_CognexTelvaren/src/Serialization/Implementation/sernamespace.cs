namespace Cognex.Telvaren.Serialization.Implementation
{
}
