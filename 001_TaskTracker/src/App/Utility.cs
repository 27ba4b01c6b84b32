namespace App
{
    class Utility
    {
    }
}
