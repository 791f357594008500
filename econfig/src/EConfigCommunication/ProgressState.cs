/*
 * Enumerates progress phases from None through Exit, in declared order.
 */
namespace EConfigCommunication {
    public enum ProgressState {
        None, Ready, Active, Update, Reply, Finish, Exit
    }
}
