namespace MivaTro.Enterprise.Infrastructure.UserInterface {

}
