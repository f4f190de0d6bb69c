namespace Quatevia.ENCC.AramisBase.ISERVICE
{
    // Contrats des services : aucun appelant ne passe par eux, ils ne déclarent donc aucun membre.
    public interface IControlerSrv { }
    public interface IImporterSrv { }
    public interface IFichierImportSrv { }
    public interface IFichierSortieSrv { }
}
