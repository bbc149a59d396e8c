/*
 * Contract for checking for dud regions and stepping to the next one.
 */
namespace ColorRegionViewer {
    public interface IDudFinderModel {
        
        bool DoesDudExist();
        
        int GetNextDudIndex(int iCurrentIndex);
    }
}
