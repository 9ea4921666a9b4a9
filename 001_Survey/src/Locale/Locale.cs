namespace Locale
{
	namespace Units
	{
	} // namespace Units
} // namespace Locale
