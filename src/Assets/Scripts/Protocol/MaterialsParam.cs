public struct MaterialsParam
{
}
