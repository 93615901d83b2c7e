namespace CytaRa
{
}
