using telveTor.MvvmCross.Validator;
using Xunit;

namespace obsario.Tests.Mvx;

public class ValidatorTests
{
    private class AccountViewModel : MvxValidationViewModel
    {
        private string name;
        private decimal amount;
        private string password;
        private string confirmation;

        public string Name { get => name; set { name = value; RaisePropertyChanged(() => Name); } }
        public decimal Amount { get => amount; set { amount = value; RaisePropertyChanged(() => Amount); } }
        public string Password { get => password; set { password = value; RaisePropertyChanged(() => Password); } }
        public string Confirmation { get => confirmation; set { confirmation = value; RaisePropertyChanged(() => Confirmation); } }

        public IValidationErrors NameErrors { get; set; }
        public IValidationErrors AmountErrors { get; set; }
        public IValidationErrors ConfirmationErrors { get; set; }

        public AccountViewModel()
        {
            AddValidationFor(() => Name).WithErrorProperty(() => NameErrors).Required();
            AddValidationFor(() => Amount).WithErrorProperty(() => AmountErrors).Positive();
            AddValidationFor(() => Confirmation).WithErrorProperty(() => ConfirmationErrors).EqualsTo(() => Password);
            EnableValidation();
        }
    }

    [Fact]
    public void Failing_rules_publish_errors_until_the_edited_values_pass()
    {
        var vm = new AccountViewModel { Amount = 0m };

        Assert.True(vm.HasError);
        Assert.IsType<RequiredRule>(Assert.Single(vm.NameErrors));
        Assert.IsType<PositiveRule>(Assert.Single(vm.AmountErrors));

        vm.Name = "Jane";
        vm.Amount = 12.5m;

        Assert.Null(vm.NameErrors);
        Assert.Null(vm.AmountErrors);
        Assert.False(vm.HasError);
    }

    [Fact]
    public void Changing_a_linked_property_revalidates_the_entry_linked_to_it()
    {
        var vm = new AccountViewModel { Name = "Jane", Amount = 1m, Password = "secret", Confirmation = "secret" };
        Assert.False(vm.HasError);

        vm.Password = "other";

        Assert.IsType<EqualsToRule>(Assert.Single(vm.ConfirmationErrors));
        Assert.True(vm.HasError);
    }
}
