namespace MyExcelEPPlus.FW.Classe
{
}
