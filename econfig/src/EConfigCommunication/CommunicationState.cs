/*
 * Enumerates communication stages; trailing Count equals 11, the number of stages before it.
 */
namespace EConfigCommunication {
    public enum CommunicationState {
        Idle, Start, Stop, Request, Reply, Verify, Cancel, Warning, Review, Result, Exit, Count
    }
}
