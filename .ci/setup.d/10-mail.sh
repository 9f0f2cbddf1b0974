#!/usr/bin/env bash
# Mail servers for the service desk's mail tests (part 001), all on 127.0.0.1 (idempotent):
#   dovecot (Debian dovecot-imapd/-pop3d): IMAP 10143 (plain + STARTTLS), IMAPS 10993, POP3 10110 (plain + STLS), POP3S 10995
#   npm smtp-server:                       SMTP 10025 (plain + STARTTLS, AUTH PLAIN/LOGIN), SMTPS 10465
# Test mailboxes (password "geheim"): imaptest, poptest, smtptest. Self-signed certificate for "localhost".
# The tests find the servers through CYLATRO_TEST_MAIL_HOST (default 127.0.0.1) and skip none of their checks.
set -euo pipefail
DIR=/tmp/cylatro-mail
mkdir -p "$DIR/run" "$DIR/mail" "$DIR/smtp"

if ! command -v dovecot >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq
  apt-get install -y -qq dovecot-imapd dovecot-pop3d >/dev/null
fi

if [ ! -f "$DIR/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" \
    -keyout "$DIR/key.pem" -out "$DIR/cert.pem" >/dev/null 2>&1
fi
# The test servers' certificate is trusted like a real one, so SSL/STARTTLS connections validate it.
if ! cmp -s "$DIR/cert.pem" /usr/local/share/ca-certificates/cylatro-mail-test.crt; then
  cp "$DIR/cert.pem" /usr/local/share/ca-certificates/cylatro-mail-test.crt
  update-ca-certificates >/dev/null 2>&1
fi

cat > "$DIR/passwd" <<'EOF'
imaptest:{PLAIN}geheim
poptest:{PLAIN}geheim
smtptest:{PLAIN}geheim
EOF
chown -R mail:mail "$DIR/mail"

cat > "$DIR/dovecot.conf" <<EOF
base_dir = $DIR/run
protocols = imap pop3
listen = 127.0.0.1
log_path = $DIR/dovecot.log
ssl = yes
ssl_cert = <$DIR/cert.pem
ssl_key = <$DIR/key.pem
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = 1
mail_location = maildir:$DIR/mail/%u
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $DIR/passwd
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$DIR/mail/%u
}
namespace inbox {
  inbox = yes
  mailbox Trash {
    special_use = \\Trash
    auto = create
  }
}
service imap-login {
  inet_listener imap {
    address = 127.0.0.1
    port = 10143
  }
  inet_listener imaps {
    address = 127.0.0.1
    port = 10993
    ssl = yes
  }
}
service pop3-login {
  inet_listener pop3 {
    address = 127.0.0.1
    port = 10110
  }
  inet_listener pop3s {
    address = 127.0.0.1
    port = 10995
    ssl = yes
  }
}
EOF

if [ -f "$DIR/run/master.pid" ] && kill -0 "$(cat "$DIR/run/master.pid")" 2>/dev/null; then
  dovecot -c "$DIR/dovecot.conf" reload
else
  dovecot -c "$DIR/dovecot.conf"
fi

# SMTP: npm smtp-server, accepting the test user's login and discarding the mail after reading it.
if [ ! -d "$DIR/smtp/node_modules/smtp-server" ]; then
  (cd "$DIR/smtp" && npm init -y >/dev/null && npm install --silent --no-audit --no-fund smtp-server@3 >/dev/null)
fi
cat > "$DIR/smtp/server.js" <<EOF
const fs = require('fs');
const { SMTPServer } = require('smtp-server');
const options = (secure) => ({
  secure,
  key: fs.readFileSync('$DIR/key.pem'),
  cert: fs.readFileSync('$DIR/cert.pem'),
  authMethods: ['PLAIN', 'LOGIN'],
  allowInsecureAuth: true,
  onAuth(auth, session, cb) {
    if (auth.username === 'smtptest' && auth.password === 'geheim') return cb(null, { user: auth.username });
    return cb(new Error('Invalid username or password'));
  },
  onData(stream, session, cb) {
    const file = '$DIR/smtp/received-' + Date.now() + '-' + Math.floor(Math.random() * 1e6) + '.eml';
    const out = fs.createWriteStream(file);
    stream.pipe(out);
    stream.on('end', () => cb());
  },
});
for (const [secure, port] of [[false, 10025], [true, 10465]]) {
  const server = new SMTPServer(options(secure));
  server.on('error', (err) => console.error(err.message));
  server.listen(port, '127.0.0.1');
}
EOF
if [ -f "$DIR/smtp/pid" ] && kill -0 "$(cat "$DIR/smtp/pid")" 2>/dev/null; then
  kill "$(cat "$DIR/smtp/pid")"
  sleep 1
fi
nohup node "$DIR/smtp/server.js" >"$DIR/smtp/server.log" 2>&1 &
echo $! > "$DIR/smtp/pid"

for port in 10143 10993 10110 10995 10025 10465; do
  for _ in $(seq 1 50); do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    sleep 0.2
  done
done
echo "mail servers ready on 127.0.0.1 (IMAP 10143/10993, POP3 10110/10995, SMTP 10025/10465)"
